// Stand-in for InspectorToolkit, an editor add-on: its attributes only mark fields for the inspector.
using System;

namespace InspectorToolkit
{
    public class InfoAttribute(string text) : Attribute { }
    public class RequiredAttribute : Attribute { }
    public class AutoFindAttribute : Attribute { }
}
