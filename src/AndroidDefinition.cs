/// <summary>
/// Serializable Android plug-in settings that add no members to their base definition.
/// </summary>
[System.Serializable]
public class AndroidDefinition : BasePluginDefinition
{
}
