/*
 * An empty MonoBehaviour component that declares no fields or methods.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Soomla;
using Soomla.Store;

public class GameCenterInteraction : MonoBehaviour {
}
