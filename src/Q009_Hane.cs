/*
 * Adds no members to ItemObject; any behavior comes from the base class.
 */
using UnityEngine;

public class Q009_Hane : ItemObject
{
}
