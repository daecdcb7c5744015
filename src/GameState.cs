/// <summary>
/// Game phases; only Playing lets input, movement and spawning run.
/// </summary>
public enum GameState
{
    Menu,
    Playing,
    GameOver
}
