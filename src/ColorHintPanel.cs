/*
 * Builds a random colour hint at scene start and writes the matching target into ColorCodeValue.
 * Each of six colour groups gets a random count from 0 to 5, and the six group parents trade
 * positions in a random shuffle. Each group then shows count + 1 of its pieces. The SetColors
 * calls run in a fixed order, so the stored column sequence is always 2, 4, 0, 5, 1, 3.
 */
using UnityEngine;

public class ColorHintPanel : MonoBehaviour {

    private SceneController sceneController;

    private int[] m_colors;
    public GameObject[] m_colorParant;
    private Vector3[] m_yPos;

    public GameObject[] m_orangeColor, m_yellowColor, m_blueColor, m_greenColor, m_redColor, m_voiletColor;

	// Use this for initialization
	void Start () {
        sceneController = Camera.main.GetComponent<SceneController>();

        m_colors = new int[6];
        m_yPos = new Vector3[6];
        // The rest positions must be captured here, before the shuffle reorders them.
        SetColorPattern();

        RandomizeColorGroup();
        SetColorGroup();

        // Clearing the count before the six SetColors calls keeps colorSequence in bounds and in
        // step with the calls.
        ColorCodeValue.ResetColorCodeValueCount();
        SetColors(m_orangeColor, m_colors[0], 2);
        SetColors(m_yellowColor, m_colors[1], 4);
        SetColors(m_blueColor, m_colors[2], 0);
        SetColors(m_greenColor, m_colors[3], 5);
        SetColors(m_redColor, m_colors[4], 1);
        SetColors(m_voiletColor, m_colors[5], 3);
    }

    private void RandomizeColorGroup()
    {
        int n = 6;
        // if list contains n elements then their index go from 0 to n-1
        int ind = n - 1;

        // Fisher–Yates shuffle: each step swaps the last unshuffled slot with a random slot at or
        // below it, and the final step, with ind 0, swaps a slot with itself.
        for (int i = 0; i < n; i++)
        {
            // Generate random number between zero to 'ind'
            int rnd = Random.Range(0, ind + 1);

            // swap the elements at index 'ind' and
            // elements at random generated index 'rnd'
            Vector3 temp = m_yPos[ind];
            m_yPos[ind] = m_yPos[rnd];
            m_yPos[rnd] = temp;
            ind--;
        }
    }

    private void SetColorPattern()
    {
        for(int a = 0; a < 6; a++)
        {
            m_colors[a] = Random.Range(0, 6);
            m_yPos[a] = m_colorParant[a].transform.position;
        }
    }

    private void SetColorGroup()
    {
        for (int a = 0; a < 6; a++)
        {
            m_colorParant[a].transform.position = m_yPos[a];

        }
    }

    private void SetColors(GameObject[] colorsObj, int numbers, int colorIndex)
    {

        ColorCodeValue.SetColorCodeValue(colorIndex, numbers);

        for (int a = 0; a < 6; a++)
        {
            // Example: numbers 3 shows pieces 0 to 3 and hides 4 and 5, matching the four 1s
            // written into that grid column.
            if(a <= numbers)
            {
                colorsObj[a].SetActive(true);
            }
            else
            {
                colorsObj[a].SetActive(false);
            }
        }
    }
}
