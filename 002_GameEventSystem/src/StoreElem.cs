// SKELETON: to be written
using UnityEngine;

public class StoreElem : UnityEngine.MonoBehaviour
{
}
