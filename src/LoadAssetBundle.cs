/*
 * An empty MonoBehaviour with no fields or methods, so adding it does nothing.
 */
using UnityEngine;

public class LoadAssetBundle : MonoBehaviour
{
}
