/*
 * Static store shared by two classes: ColorHintPanel writes the target grid and column order here,
 * and ColoreCodeManager checks the player's grid against them.
 */
using UnityEngine;

public class ColorCodeValue {

    public static int[,] m_colorGrid = new int[6,6];
    public static int[] colorSequence = new int[6];
    public static int count = 0;

    public static void ResetColorCodeValueCount()
    {
        count = 0;
    }

    public static void SetColorCodeValue(int colorIndex, int value)
    {
        // At most six calls may follow a reset before colorSequence overflows. Example: value 2
        // for column 4 sets rows 5, 4 and 3 to 1 and rows 2 to 0 to 0, filling from the bottom.
        colorSequence[count] = colorIndex;
        count++;
        for (int a = 0; a < 6; a++)
        {
            if(a <= value)
            {
                m_colorGrid[5 - a, colorIndex] = 1;
            }
            else
            {
                m_colorGrid[5 - a, colorIndex] = 0;
            }
        }
    }
}
