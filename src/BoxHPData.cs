/*
 * Serializable pair of level number and health, read from JSON by BoxDataControl.
 */
using System;

[Serializable]
public class BoxHPData {
    public int level;
    public int health;
}
