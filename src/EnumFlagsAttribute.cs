using UnityEngine;

/// <summary>
/// Marks an enum field whose members are picked together, as bits, in the inspector.
/// </summary>
public class EnumFlagsAttribute : PropertyAttribute
{
}
