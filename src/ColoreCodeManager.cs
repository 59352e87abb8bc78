/*
 * Checks the player's 6×6 colour grid against the target in ColorCodeValue and opens the bottle as
 * soon as the whole grid matches. Cells report through SetValue, and the player must complete the
 * columns in the stored colour order. A wrong column order or a wrong finished column fails the
 * attempt, but the failure only shows once six different columns have been touched. A red square
 * then blinks while input is off, and afterwards every cell and the grid are cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColoreCodeManager : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    private List<ColorCodeBox> m_colorCodeBox = new List<ColorCodeBox>();
    /// <summary>
    /// Distinct columns touched in this attempt; a column still counts if its cells are switched
    /// back off.
    /// </summary>
    private List<int> m_colCount = new List<int>();
    public int[,] m_currentColorValue = new int[6,6];
    private GameObject m_colorHintInv;
    private SpriteRenderer m_redColorPannel;
    private ColorBottleManager m_colorBottle;
    private bool touchEnable = true;
    public bool m_resetColors;

    /// <summary>
    /// Position in ColorCodeValue.colorSequence of the column the player is expected to be working
    /// on.
    /// </summary>
    private int colorIndex;

    private RaycastHit2D m_hit;
    private Color m_redSquareColor;
    private int m_blinkCount;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_colorHintInv = sceneController.getGameObject("PanelInventory");
        m_colorBottle = sceneController.getGameObject("BottleBg").GetComponent<ColorBottleManager>();

        m_redColorPannel = sceneController.getGameObject("RedSquare").GetComponent<SpriteRenderer>();
        m_resetColors = false;
        m_blinkCount = 0;

        RedSquareColorVal(0);

        for (int a = 0; a < 6; a++)
        {
            for(int b = 0; b  <6; b++)
            {
                m_currentColorValue[a, b] = 0;
            }
        }
	}

    private void ResetColor()
    {
        m_blinkCount = 0;
        m_colCount.Clear();
        foreach (ColorCodeBox colorBox in m_colorCodeBox)
        {
            colorBox.FadeColorOut();
        }

        for (int a = 0; a < 6; a++)
        {
            for (int b = 0; b < 6; b++)
            {
                m_currentColorValue[a, b] = 0;
            }
        }
        m_resetColors = false;
        colorIndex = 0;
    }

    public void SetValue(int row, int col, int value)
    {
        if(!m_colCount.Contains(col))
            m_colCount.Add(col);

        m_currentColorValue[row, col] = value;

        // A click in the expected column checks the whole grid, so the puzzle is solved by the
        // click that completes the last column.
        if (col == ColorCodeValue.colorSequence[colorIndex] && !m_resetColors)
        {
            if (CheckIsValid())
            {
                invScript.SetSelectedInv(m_colorHintInv, false);
                invScript.RemoveFromInventory(m_colorHintInv);
                m_colorBottle.ColorPaternSolved();
                sceneController.showPopup("BottleBg");
                sceneController.hidePopup("ColorCodeBg");
            }
        }
        else
        {
            if (colorIndex < 5 && !m_resetColors)
            {
                // A click in another column means the player has moved on. It is accepted only if
                // it lands in the next column of the sequence and the column just left matches its
                // target exactly. Example: with sequence 2, 4, 0, 5, 1, 3, a click in column 4
                // while on column 2 checks column 2, whereas a click in column 0 fails the
                // attempt.
                colorIndex++;
                if (col == ColorCodeValue.colorSequence[colorIndex] && !m_resetColors)
                {

                    for (int a = 0; a < 6; a++)
                    {
                        if (m_currentColorValue[a, ColorCodeValue.colorSequence[colorIndex - 1]] != ColorCodeValue.m_colorGrid[a, ColorCodeValue.colorSequence[colorIndex - 1]])
                        {
                            m_resetColors = true;
                            if(m_colCount.Count == 6)
                            {
                                PlayRedBlinkAnim();
                            }
                            return;
                        }
                    }


                    if (CheckIsValid())
                    {

                        invScript.SetSelectedInv(m_colorHintInv, false);
                        invScript.RemoveFromInventory(m_colorHintInv);
                        m_colorBottle.ColorPaternSolved();
                        sceneController.showPopup("BottleBg");
                        sceneController.hidePopup("ColorCodeBg");
                    }
                    
                }
                else
                {
                    m_resetColors = true;
                }
            }
            else
            {
                // Once the last column of the sequence is reached, clicking any other column
                // fails.
                m_resetColors = true;
            }
        }

        // A failed attempt starts the blink once all six columns have been touched; further clicks
        // are blocked meanwhile, because cells check getTouchEnable.
        if(m_colCount.Count == 6 && m_resetColors)
        {
            PlayRedBlinkAnim();
        }
    }

    public bool getTouchEnable()
    {
        return touchEnable;
    }

    private void PlayRedBlinkAnim()
    {
        touchEnable = false;
        FadInRedSquare();
    }

    /// <summary>
    /// Fades the red square's alpha from 0 to 0.4 and back, and RedSquareManager repeats this until
    /// m_blinkCount reaches 6, giving seven blinks in all. iTween calls these callbacks by method
    /// name, so renaming them breaks the blink.
    /// </summary>
    private void FadInRedSquare()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0,
            "to", 0.4f,
            "time", 0.2f,
            "onupdate", "RedSquareColorVal",
            "oncomplete","FadeOutRedSquare"
        ));
    }

    private void FadeOutRedSquare()
    {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0.4f,
            "to", 0,
            "delay", 0.1f,
            "time", 0.2f,
            "onupdate", "RedSquareColorVal",
            "oncomplete", "RedSquareManager"
        ));
    }

    private void RedSquareColorVal (float val)
    {
        m_redSquareColor = m_redColorPannel.color;
        m_redSquareColor.a = val;
        m_redColorPannel.color = m_redSquareColor;
    }

    private void RedSquareManager()
    {
        if(m_blinkCount < 6)
        {
            m_blinkCount++;
            FadInRedSquare();
        }
        else
        {
            touchEnable = true;
            // Input comes back only after the grid is cleared and all registered cells are faded.
            ResetColor();
        }
    }

    public void RegisterColorClass(ColorCodeBox newColorCodeBox)
    {
        m_colorCodeBox.Add(newColorCodeBox);
    }

    private bool CheckIsValid()
    {
        for (int a = 0; a < 6; a++)
        {
            for (int b = 0; b < 6; b++)
            {
                if (m_currentColorValue[a, b] != ColorCodeValue.m_colorGrid[a, b])
                {
                    return false;
                }
            }
        }

        return true;
    }
}
