/*
 * Holds a shop item's drone type, speed and steering values, and caches its sprite in Awake.
 */
using UnityEngine;

using STATIC; 

public class ShopItemProperties : MonoBehaviour {
	public STATIC.DRONE_TYPE droneType;
  public SpriteRenderer sprite;
  [HideInInspector]
  public Sprite spriteImage;
	public float SpeedMultiplier = 2f;
	public float steeringPower = 180f;

  void Awake () { 
    spriteImage = sprite.sprite;
  }
}
