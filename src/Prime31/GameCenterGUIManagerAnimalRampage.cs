/*
 * Declares an empty subclass of MonoBehaviourGUI with no members of its own.
 */
using UnityEngine;

namespace Prime31
{
	public class GameCenterGUIManagerAnimalRampage : MonoBehaviourGUI
	{
	}
}
