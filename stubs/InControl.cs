// A small working replacement for InControl: player actions bound to keys and the mouse, read from
// the engine stand-in's input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace InControl;

public enum Key
{
    I,
    Escape,
}

public enum Mouse
{
    LeftButton,
}

public class PlayerAction
{
    private List<string> bindings = new();

    public void AddDefaultBinding(Enum binding) => bindings.Add(binding.ToString().ToLower());

    // True in the frame that one of its bindings is pressed.
    public bool WasPressed => bindings.Any(Input.keysDown.Contains);
}

public class PlayerActionSet
{
    protected PlayerAction CreatePlayerAction(string name) => new PlayerAction();
}
