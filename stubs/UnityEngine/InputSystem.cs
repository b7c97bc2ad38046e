// Stand-in for Unity's Input System: action assets, maps and actions.
// InputSystem.Set takes the place of a keyboard and a gamepad.
using System.Text.Json.Nodes;

namespace UnityEngine.InputSystem;

public enum InputActionType { Value, Button }

public class InputAction
{
    public struct CallbackContext { }

    public readonly string name;
    public readonly InputActionType type;
    public string binding;
    public event Action<CallbackContext> performed;
    object value;

    public InputAction(string name = null, InputActionType type = default, string binding = null)
    {
        (this.name, this.type, this.binding) = (name, type, binding);
    }

    public void Enable() => InputSystem.enabledActions.Add(this);
    public void Disable() => InputSystem.enabledActions.Remove(this);
    public T ReadValue<T>() where T : struct => InputSystem.enabledActions.Contains(this) && value is T t ? t : default;

    internal void Set(object value)
    {
        this.value = value;
        if (type == InputActionType.Button) performed?.Invoke(default);
    }
}

public class InputActionMap
{
    public string name;
    public readonly List<InputAction> actions = new();
    public void Enable() => actions.ForEach(a => a.Enable());
    public void Disable() => actions.ForEach(a => a.Disable());
}

public class InputActionAsset
{
    public readonly List<InputActionMap> maps = new();
    public InputActionMap FindActionMap(string name) => maps.Find(m => m.name == name);
    public InputAction FindAction(string name) => maps.SelectMany(m => m.actions).FirstOrDefault(a => a.name == name);

    // Reads an .inputactions file: its maps, their actions and the actions' bindings.
    public static InputActionAsset FromJson(string json)
    {
        var asset = new InputActionAsset();
        foreach (var m in JsonNode.Parse(json)["maps"].AsArray())
        {
            var map = new InputActionMap { name = (string)m["name"] };
            foreach (var a in m["actions"].AsArray())
                map.actions.Add(new InputAction((string)a["name"], Enum.Parse<InputActionType>((string)a["type"])));
            foreach (var b in m["bindings"].AsArray())
                map.actions.Find(a => a.name == (string)b["action"]).binding = (string)b["path"];
            asset.maps.Add(map);
        }
        return asset;
    }
}

public static class InputSystem
{
    internal static readonly HashSet<InputAction> enabledActions = new();

    // The project-wide actions asset.
    public static InputActionAsset actions;

    // Gives the value to each enabled action bound to the control, and performs the buttons among them.
    public static void Set(string controlPath, object value)
    {
        foreach (var action in enabledActions.Where(a => a.binding == controlPath).ToArray())
            action.Set(value);
    }
}
