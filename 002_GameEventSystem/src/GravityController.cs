/*
 * Declares a MonoBehaviour component that has no fields or methods of its own.
 */
using GameEventSystem.Core.Controllers;
using UnityEngine;

public class GravityController : MonoBehaviour
{
   
}
