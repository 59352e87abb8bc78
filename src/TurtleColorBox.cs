/*
 * Runs one clickable cell of the turtle's color grid. At start it shows a random color, and each
 * click advances to the next color object. Every change is reported to TurtleManager with this
 * cell's row and column.
 */
using UnityEngine;

public class TurtleColorBox : MonoBehaviour {

    public TurtleManager m_turtleManager;

    public GameObject[] m_colores;    // 0 - Red, 1 -  Green , 2 - Blue , 3 - None;

    public int m_row;
    public int m_col;
    [Range(0, 3)]public int m_activeIndex;

    int m_size = 0;

    // Use this for initialization
    void Start () {

        

        // m_colores needs at least four entries, because m_activeIndex runs from 0 to 3.
        m_size = m_colores.Length;

      
        for (int i = 0; i < m_size; i++)
        {
            m_colores[i].SetActive(false);
        }

        
        // Active color should be assigned randomly

        m_activeIndex = Random.Range(1, 4);

        m_colores[m_activeIndex].SetActive(true);

        m_turtleManager.SetValue(m_row, m_col, m_activeIndex);
	}

    private void OnMouseDown()
    {
        // Clicks are ignored once the manager reports the puzzle solved, which freezes the grid.
        if(!m_turtleManager.ColorPuzzelSolved())
        {
            GameController.controller.playSound("PieceChange");
            m_colores[m_activeIndex].SetActive(false);

            ++m_activeIndex;
            // Cycles through 0..3; for example, index 3 becomes 4 and then wraps to 0.
            m_activeIndex = m_activeIndex % 4;

            m_colores[m_activeIndex].SetActive(true);

            m_turtleManager.SetValue(m_row, m_col, m_activeIndex);
        }
    }
}
