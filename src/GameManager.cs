using UnityEngine;

/// <summary>
/// State kept across scenes, one for the whole run: where a drag started and how far level 1 has
/// come.
/// </summary>
public class GameManager
{
    public static GameManager Instance { get; } = new GameManager();

    public Vector3 is_old_position;

    /// <summary>Level 1's stage, 1 to 4.</summary>
    public int canvasButtonsSeqNo = 1;

    /// <summary>The water finder is switched on.</summary>
    public bool device_move_1;

    public bool MoveStoneMachine = true;
}
