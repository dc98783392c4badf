/*
 * Adds nothing to ItemObject; Q003_Paper and Q003_Cup look for this type.
 */
using UnityEngine;

public class Q003_Hasami : ItemObject {
	private void Update () {
	}
}
