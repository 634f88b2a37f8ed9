/*
 * Static fields holding a player prefab and HUD portrait, null until assigned.
 */
using UnityEngine;

public static class GlobalPlayerData {
    public static GameObject Player1Prefab = null;
    public static Sprite PlayerHUDPortrait = null;
}
