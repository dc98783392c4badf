/*
 * Delegate type for a callback that plays the sound effect with the given integer number.
 */
using UnityEngine;

public delegate void PurposeWindowSePlay(int no);
