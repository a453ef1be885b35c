// Stand-in for the Prime31 plug-in's MonoBehaviourGUI: the empty base class that
// GameCenterGUIManagerAnimalRampage derives from.
using UnityEngine;

namespace Prime31 {

	public class MonoBehaviourGUI : MonoBehaviour {
	}
}
