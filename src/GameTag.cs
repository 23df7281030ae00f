/*
 * Shared string constants, so every script that uses these names refers to identical text.
 */
using UnityEngine;

public class GameTag
{
    public const string Player = "Player";
    public const string Enemy = "Enemy";
    public const string Wall = "Wall";
    public const string Bullet = "Bullet";
    public const string Item = "Item";
    public const string EnemyItemBall = "EnemyItemBall";

}
