/*
 * Checks a 3-by-4 grid of color indices reported by TurtleColorBox cells against a target grid. A
 * full match opens the turtle head, reveals Key03 and marks the puzzle solved.
 */
using UnityEngine;

public class TurtleColorValue
{
    /// <summary>
    /// Target grid. As created here its cells hold C#'s default of 0.
    /// </summary>
    public int[,] m_colorGrid = new int[3, 4];
}

public class TurtleManager : MonoBehaviour {

    enum States { COLORPUZZEL, KEY, NONE}
    States m_state;

    SceneController sceneController;
    InventoryScript invScript;

    GameObject m_turtleHeadOpen;
    GameObject m_turtleHeadClosed;
    GameObject m_key;

    RaycastHit2D m_hit;

    bool m_colorPuzzleSolved;

    TurtleColorValue m_turtleColorValue = new TurtleColorValue();
    int[,] m_currentColorValue = new int[3, 4];

    private void Start()
    {
        AddReference();
        SetScene();
    }

    /// <summary>
    /// Awake runs before the cells' Start methods report. Filling every cell with 10, which no
    /// color index equals, keeps the grid from matching before every cell has reported a value.
    /// </summary>
    private void Awake()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                m_currentColorValue[i, j] = 10;
            }
        }
    }

    void AddReference()
    {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_turtleHeadOpen = sceneController.getGameObject("TurtleHead02");
        m_turtleHeadClosed = sceneController.getGameObject("TurtleHead01");
        m_key = sceneController.getGameObject("Key03");

    }
    void SetScene()
    {
        m_state = States.COLORPUZZEL;
        m_colorPuzzleSolved = false;

        m_turtleHeadOpen.SetActive(false);
        m_turtleHeadClosed.SetActive(true);
    }

    /// <summary>
    /// Stores the reported value at row and column, which must be within 0..2 and 0..3. It then
    /// re-checks the whole grid, so the solve triggers on whichever report completes the match.
    /// </summary>
    public void SetValue(int row, int col, int value)
    {
        m_currentColorValue[row, col] = value;

        if(CheckIsValid())
        {
            m_colorPuzzleSolved = true;
            m_turtleHeadOpen.SetActive(true);
            m_key.SetActive(true);
            m_turtleHeadClosed.SetActive(false);

            GameController.controller.playSound("StoneHighlight");
        }
    }

    /// <summary>
    /// Returns false at the first cell that differs from the target and true only if all twelve
    /// match.
    /// </summary>
    bool CheckIsValid()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                if(m_currentColorValue[i,j] != m_turtleColorValue.m_colorGrid[i,j])
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool ColorPuzzelSolved()
    {
        return m_colorPuzzleSolved;
    }

    /// <summary>
    /// Moves to NONE once the color puzzle is solved.
    /// </summary>
    private void Update()
    {
        switch (m_state)
        {
            case States.COLORPUZZEL:
                if (m_colorPuzzleSolved)
                {
                    m_state = States.NONE;
                }
                break;

            case States.KEY:
                break;
        }
    }


}
