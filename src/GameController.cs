/*
 * Static game-wide state: the current game state plus shared flags, counters and a selected turret
 * index that any script can read or write.
 */
using UnityEngine;

public static class GameController
{
    public enum GameState
    {
        GameReady=0,
        GamePlaying=1
    }

    public static GameState currentGameState = GameState.GameReady;

    public static float point_radar_scale;

	public static bool CanPlayerMove;

	public static int SelectedTurretPos;

	public static int GemsInventory=0;

	public static int UnlockedTurretsInventory=0;

    public static bool FollowOld;
}
