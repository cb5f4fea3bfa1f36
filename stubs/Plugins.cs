/*
 * Stand-ins for outside code that src/ only names, not the real libraries: the namespaces that
 * the scripts import, each with one empty type so that it exists, and the graph classes that
 * IWMG_Path_Finding declares its methods with. Nothing in src/ calls into them.
 */

namespace DG.Tweening
{
	public static class DOTween
	{
	}
}

namespace UnityEngine.UI
{
	public class Graphic
	{
	}
}

namespace UnityEngine.Serialization
{
	public class FormerlySerializedAsAttribute : System.Attribute
	{
	}
}

public class WMG_Node
{
}

public class WMG_Link
{
}
