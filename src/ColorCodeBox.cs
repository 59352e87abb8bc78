/*
 * One clickable cell of the 6×6 colour grid, located by the m_row and m_col values set on the
 * component. It registers with ColoreCodeManager in Start. Each click toggles it between its own
 * sprite colour and a half-transparent copy and reports 1 or 0 for its cell to the manager.
 */
using UnityEngine;

public class ColorCodeBox : MonoBehaviour {

    private SceneController sceneController;
    private InventoryScript invScript;

    private Color m_glowColor, m_fadeColor;
    public int m_row, m_col;
    private ColoreCodeManager m_colorCodeManager;
    private bool m_isGlow;
    private bool touchEnable = true;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();
        invScript = sceneController.getInventoryScript();

        m_colorCodeManager = sceneController.getGameObject("ColorCodeBg").GetComponent<ColoreCodeManager>();
        m_isGlow = false;
        // The sprite's starting colour is the lit look; the faded look is the same colour at alpha
        // 0.5, and every cell starts faded.
        m_glowColor = gameObject.GetComponent<SpriteRenderer>().color;
        m_fadeColor = new Color(m_glowColor.r, m_glowColor.g, m_glowColor.b, 0.5f);
        FadeColorOut();

        m_colorCodeManager.RegisterColorClass(this);
    }

    private void OnMouseDown()
    {
        // Clicks are ignored while the manager has touch turned off, which it does during the red
        // failure blink.
        touchEnable = m_colorCodeManager.getTouchEnable();
        if (touchEnable)
        {
            GameController.controller.playSound("PieceChange");
            if (m_isGlow)
            {
                m_isGlow = false;
                gameObject.GetComponent<SpriteRenderer>().color = m_fadeColor;
                m_colorCodeManager.SetValue(m_row, m_col, 0);
            }
            else
            {
                m_isGlow = true;
                gameObject.GetComponent<SpriteRenderer>().color = m_glowColor;
                m_colorCodeManager.SetValue(m_row, m_col, 1);
            }
        }
    }

    public void FadeColorOut()
    {
        gameObject.GetComponent<SpriteRenderer>().color = m_fadeColor;
        m_isGlow = false;
    }
}
