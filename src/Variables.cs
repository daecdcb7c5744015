/// <summary>
/// Tuning constants and tag names shared by gameplay scripts; the tag strings must match the tags
/// assigned in the editor.
/// </summary>
public static class Variables
{
    public const float MOVE_SPEED = 10f;
    public const float SPAWN_INTERVAL = 1.2f;
    public const int MAX_LIVES = 3;
    public const int SCORE_PER_ITEM = 10;

    public const string TAG_PLAYER = "Player";
    public const string TAG_GROUND = "Ground";
    public const string TAG_COLLECTIBLE = "Collectible";
}
