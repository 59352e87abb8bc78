/*
 * Marks whether a gem currently sits on this waypoint; ArrangeBall reads and sets the flag.
 */
using UnityEngine;

public class WavePoint : MonoBehaviour {

    public  bool m_isOcupied;
}
