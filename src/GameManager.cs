/*
 * Keeps the score, lives and current game state as a scene singleton that the player, spawner and
 * falling objects reach through Instance. Start opens the menu. StartGame resets score and lives
 * and unpauses play. Pickups call AddScore, and ground hits call TakeDamage until the lives reach
 * zero and GameOver freezes time. RestartGame reloads the scene to go back to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }
    public GameState CurrentState { get; private set; }

    private int score;
    private int lives;

    [Header("UI Reference")]
    public GameObject menuPanel;
    public GameObject gamePanel;
    public GameObject gameOverPanel;
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI livesText;
    public TextMeshProUGUI finalScoreText;

    private void Awake()
    {
        // A second manager removes only its own component and leaves its GameObject in the scene.
        if (Instance != null && Instance != this)
        {
            Destroy(this);
            return;
        }

        Instance = this;
    }

    private void Start()
    {
        ShowMenu();
    }
    public void ShowMenu()
    {
        CurrentState = GameState.Menu;
        // A zero time scale stops physics steps and freezes delta time, so nothing moves while the
        // menu is open.
        Time.timeScale = 0f;

        menuPanel.SetActive(true);
        gamePanel.SetActive(false);
        gameOverPanel.SetActive(false);
    }
    public void StartGame()
    {
        score = 0;
        lives = Variables.MAX_LIVES;
        UpdateUI();

        CurrentState = GameState.Playing;
        Time.timeScale = 1f;

        menuPanel.SetActive(false);
        gamePanel.SetActive(true);
        gameOverPanel.SetActive(false);
    }
    public void AddScore()
    {
        score += Variables.SCORE_PER_ITEM;
        UpdateUI();
    }
    public void TakeDamage()
    {
        lives--;
        UpdateUI();

        // For example, starting from three lives, the third ground hit brings lives to zero and
        // ends the game.
        if (lives <= 0)
        {
            GameOver();
        }
    }
    private void GameOver()
    {
        CurrentState = GameState.GameOver;
        Time.timeScale = 0f;
        finalScoreText.text = "Score: " + score.ToString();

        gamePanel.SetActive(false);
        gameOverPanel.SetActive(true);
    }
    public void RestartGame()
    {
        // Time scale is global and survives the reload, so it stays at zero until StartGame sets
        // it back to one.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    private void UpdateUI()
    {
        // The null checks let the score and lives labels be left unassigned; the panels and the
        // final score text are not checked.
        if (scoreText) scoreText.text = "Score: " + score.ToString();
        if (livesText) livesText.text = "Lives: " + lives.ToString();
    }
}
