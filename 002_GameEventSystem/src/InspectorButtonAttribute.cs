using System;

using UnityEngine;

/// <summary>
/// Adds a button to the Inspector to call the user-provided method by name
/// </summary>
/// <example>
/// [InspectorButtonAttribute("DoSomething", ButtonWidth = 125f)]
/// public bool inspectorButton;
/// 
/// private void DoSomething() {
///    // code that gets called when button is pressed in inspector
/// }
/// </example>
[AttributeUsage(AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{
    /// <summary>
    /// Static and writable, so changing it sets the default only for attributes created afterwards;
    /// each instance copies the value when it is constructed.
    /// </summary>
    public static float kDefaultButtonWidth = 80;

    public readonly string MethodName;

    private float _buttonWidth = kDefaultButtonWidth;
    public float ButtonWidth
    {
        get {return _buttonWidth; }
        set {_buttonWidth = value; }
    }

    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }
}
