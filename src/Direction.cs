/*
 * Four movement directions, plus none for when no direction applies.
 */
using UnityEngine;


public enum Direction {up, down, left, right, none};
