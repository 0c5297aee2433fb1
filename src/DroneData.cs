/// <summary>
/// A drone of the shop's list.
/// </summary>
[System.Serializable]
public class DroneData
{
    public STATIC.DRONE_TYPE droneType;
    public string droneNameUI;
    public int price;
    public bool unlockedByDefault;
    public bool unlocked;
}
