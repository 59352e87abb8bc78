using UnityEngine;

public class PathIndicator : MonoBehaviour
{
    // Marks each gem's next waypoint; order blue, green, red, violet, yellow.
    public GameObject[]         m_marker;

    public void ShowPath(Transform[] path, int index, int itemIndex)
    {
        if (index < path.Length - 1)
        {
            m_marker[itemIndex].transform.position = path[index + 1].position;
            m_marker[itemIndex].SetActive(true);
        }
        else
        {
            m_marker[itemIndex].SetActive(false);
        }
    }
}
