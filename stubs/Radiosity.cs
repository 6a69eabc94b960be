// Stand-in for the cutscene plugin's base classes (namespace Radiosity): the action base class and
// the attributes that name an action and its methods for the cutscene editor.
using System;

namespace Radiosity
{
    public class CutsceneAction : UnityEngine.MonoBehaviour { }
    public class CutsceneActionAttribute : Attribute { public CutsceneActionAttribute(string name) { } }
    public class CutsceneEventOverrideNameAttribute : Attribute { public CutsceneEventOverrideNameAttribute(string name) { } }
}
