/*
 * Runs a player's command lines against the scene. Execute splits a line into words, honouring
 * quotes, and looks its target up through Engine.Find. It then acts on the target: it invokes a
 * public method, sends Unity pointer events, sets an input field's text or prints a subtree. After
 * an acting command it steps one engine frame; wait runs its own time and show steps nothing.
 * Every exception from a command is caught, counted in Failures and written to output as a single
 * error line, so one bad line doesn't stop the lines that follow it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// What a player does, one command a line: call PATH METHOD [ARGS], click PATH, drag PATH X Y,
    /// type PATH TEXT, wait SECONDS, show [PATH]. PATH names objects from a root, separated by '/'.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Receives call results, show trees and error lines alike.
        /// </summary>
        private readonly TextWriter output;

        public Commands(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>
        /// Starts at zero and only grows, by one for each command that threw; Program exits with 1
        /// when it is above zero.
        /// </summary>
        public int Failures { get; private set; }

        /// <summary>Runs one frame, as Unity does between two things a player does.</summary>
        public void Frame()
        {
            Engine.Step(Engine.FrameTime);
        }

        public void Execute(string line)
        {
            // Split never throws, but a line such as "" yields no words, so words[0] throws inside
            // the try and counts as a failure.
            List<string> words = Split(line);
            try
            {
                switch (words[0])
                {
                    case "call":
                        // The words after the method name are its arguments; a line with fewer
                        // than three words throws at words[2].
                        Call(Find(words[1]), words[2], words.GetRange(3, words.Count - 3));
                        break;
                    case "click":
                        Click(Find(words[1]));
                        break;
                    case "drag":
                        Drag(Find(words[1]), Number(words[2]), Number(words[3]));
                        break;
                    case "type":
                        // The rest is rejoined with single spaces, so type Name "a  b" c sets "a
                        // b c": only quoted runs keep their own spacing.
                        Type(Find(words[1]), string.Join(" ", words.GetRange(2, words.Count - 2)));
                        break;
                    case "wait":
                        // Engine.Run advances time itself, so wait returns before the extra frame
                        // below.
                        Engine.Run(Number(words[1]));
                        return;
                    case "show":
                        // Show only prints and returns without a frame, so looking never moves the
                        // game on.
                        Show(words.Count > 1 ? Find(words[1]) : null);
                        return;
                    default:
                        throw new ArgumentException("unknown command '" + words[0] + "'");
                }
                // Reached only when the command succeeded; a thrown exception jumps past this
                // frame.
                Frame();
            }
            catch (Exception exception)
            {
                // Reflection wraps an invoked method's exception in TargetInvocationException;
                // unwrapping it prints the method's own message.
                Exception cause = exception is TargetInvocationException && exception.InnerException != null ? exception.InnerException : exception;
                Failures++;
                output.WriteLine("error: " + cause.Message);
            }
        }

        private static float Number(string word)
        {
            // Invariant culture reads "1.5" the same under any system locale; malformed text
            // throws FormatException, which Execute counts.
            return float.Parse(word, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static GameObject Find(string path)
        {
            GameObject found = Engine.Find(path);
            // Commands act only on what Engine.Find returns; null becomes an error that names the
            // path.
            if (found == null)
            {
                throw new ArgumentException("no active object at '" + path + "'");
            }
            return found;
        }

        private void Call(GameObject target, string methodName, List<string> args)
        {
            // Components are searched in GetComponents order, and the first public instance method
            // whose name and argument count fit is invoked. Argument types play no part in the
            // choice.
            foreach (Component component in target.GetComponents<Component>())
            {
                foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    // Skips a method whose name differs, one given more words than it has
                    // parameters, or one whose first left-out parameter can't be left out.
                    // Example: Foo(int a, Action cb) with call P Foo 3 fits, because cb gets null.
                    if (method.Name != methodName || args.Count > parameters.Length || (args.Count < parameters.Length && Missing(parameters[args.Count]) == DBNull.Value))
                    {
                        continue;
                    }
                    object[] values = new object[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        // Given words are converted to each parameter's type; the parameters left
                        // out take Missing's value.
                        values[i] = i < args.Count ? Convert(args[i], parameters[i].ParameterType) : Missing(parameters[i]);
                    }
                    object result = method.Invoke(component, values);
                    // Non-void results are printed through Describe; void methods print nothing.
                    if (method.ReturnType != typeof(void))
                    {
                        output.WriteLine(Describe(result));
                    }
                    return;
                }
            }
            // Reached only when no component on the target has a fitting method.
            throw new ArgumentException("no public method " + methodName + " with " + args.Count + " arguments on '" + target.name + "'");
        }

        /// <summary>A parameter left out: its default if optional, null for a callback (the caller hands none).</summary>
        private static object Missing(ParameterInfo parameter)
        {
            // An optional parameter takes its declared default.
            if (parameter.IsOptional)
            {
                return parameter.DefaultValue;
            }
            // DBNull.Value marks a parameter that can't be left out, and Call tests for it before
            // invoking.
            return typeof(Delegate).IsAssignableFrom(parameter.ParameterType) ? null : DBNull.Value;
        }

        private static object Convert(string word, System.Type type)
        {
            if (type.IsEnum)
            {
                // ignoreCase is true, so "coin" parses as TypeMoney.Coin.
                return Enum.Parse(type, word, true);
            }
            if (type == typeof(Vector2) || type == typeof(Vector3))
            {
                // Comma-separated: "1,2" gives (1,2,0) and "1,2,3" gives (1,2,3). A Vector2 drops
                // z, and a single part throws IndexOutOfRangeException.
                string[] parts = word.Split(',');
                Vector3 vector = new Vector3(Number(parts[0]), Number(parts[1]), parts.Length > 2 ? Number(parts[2]) : 0f);
                // Casting to object gives both branches of the conditional one type.
                return type == typeof(Vector2) ? (object)(Vector2)vector : vector;
            }
            // Other types, such as int, float, bool and string, go through ChangeType with
            // invariant culture.
            return System.Convert.ChangeType(word, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string Describe(object value)
        {
            // Null prints as "null"; numbers print in invariant culture, so 0.5 prints as "0.5".
            return value == null ? "null" : System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void Click(GameObject target)
        {
            // Sends down, up and click in that order with one event. dragging stays false, so
            // TapDragLogic's click check raises ClickEvent. A handler for any of the three counts
            // as handled.
            PointerEventData data = new PointerEventData { pointerPress = target };
            bool handled = ExecuteEvents.Execute<IPointerDownHandler>(target, data, (handler, e) => handler.OnPointerDown(e));
            handled |= ExecuteEvents.Execute<IPointerUpHandler>(target, data, (handler, e) => handler.OnPointerUp(e));
            handled |= ExecuteEvents.Execute<IPointerClickHandler>(target, data, (handler, e) => handler.OnPointerClick(e));
            if (!handled)
            {
                throw new ArgumentException("'" + target.name + "' takes no clicks");
            }
        }

        private static void Drag(GameObject target, float x, float y)
        {
            // dragging is true and position is the drop point, so TapDragLogic.OnDrag moves a
            // creature straight to (x, y), keeping its z, in a single step.
            PointerEventData data = new PointerEventData { pointerDrag = target, position = new Vector2(x, y), dragging = true };
            bool handled = ExecuteEvents.Execute<IPointerDownHandler>(target, data, (handler, e) => handler.OnPointerDown(e));
            handled |= ExecuteEvents.Execute<IBeginDragHandler>(target, data, (handler, e) => handler.OnBeginDrag(e));
            // As in Unity's event system, the rest of the drag goes to the object that begin-drag left in pointerDrag.
            GameObject dragged = data.pointerDrag != null ? data.pointerDrag : target;
            handled |= ExecuteEvents.Execute<IDragHandler>(dragged, data, (handler, e) => handler.OnDrag(e));
            handled |= ExecuteEvents.Execute<IEndDragHandler>(dragged, data, (handler, e) => handler.OnEndDrag(e));
            if (!handled)
            {
                throw new ArgumentException("'" + target.name + "' takes no drags");
            }
        }

        private static void Type(GameObject target, string text)
        {
            InputField field = target.GetComponent<InputField>();
            if (field == null)
            {
                throw new ArgumentException("'" + target.name + "' is no input field");
            }
            // The whole text is set at once, not character by character.
            field.text = text;
        }

        private void Show(GameObject from)
        {
            if (from != null)
            {
                // A path prints that object's subtree, starting at depth 0.
                Show(from.transform, 0);
                return;
            }
            foreach (GameObject root in Engine.Roots)
            {
                // Without a path, each root active in the hierarchy is printed and the others are
                // skipped.
                if (root.activeInHierarchy)
                {
                    Show(root.transform, 0);
                }
            }
        }

        private void Show(Transform node, int depth)
        {
            // Indents two spaces per depth, then adds what Text, InputField, Button and Slider
            // components show, in component order, for example   Label: "Hi" [button].
            StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(node.name);
            foreach (Component component in node.GetComponents<Component>())
            {
                switch (component)
                {
                    case Text text:
                        line.Append(": \"").Append(text.text).Append('"');
                        break;
                    case InputField field:
                        line.Append(" [input \"").Append(field.text).Append("\"]");
                        break;
                    case Button _:
                        line.Append(" [button]");
                        break;
                    case Slider slider:
                        line.Append(" [slider ").Append(slider.value.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(']');
                        break;
                }
            }
            output.WriteLine(line);
            foreach (Transform child in node)
            {
                // Each child is filtered by activeSelf, so an inactive child hides its whole
                // subtree from the listing.
                if (child.gameObject.activeSelf)
                {
                    Show(child, depth + 1);
                }
            }
        }

        /// <summary>
        /// Splits on whitespace outside double quotes. Quote marks toggle quoting and are dropped,
        /// so a"b c"d gives the single word ab cd, and an empty pair adds no word.
        /// </summary>
        private static List<string> Split(string line)
        {
            List<string> words = new List<string>();
            StringBuilder word = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                        word.Clear();
                    }
                }
                else
                {
                    word.Append(c);
                }
            }
            // Flushes the last word, which has no trailing whitespace to end it; an unclosed quote
            // runs to the end of the line.
            if (word.Length > 0)
            {
                words.Add(word.ToString());
            }
            return words;
        }
    }
}
