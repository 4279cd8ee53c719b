using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game from the start program's scenes and plays it with its input lines.
/// </summary>
public abstract class Game_Test
{
	protected Game_Test ()
	{
		Scene_Builder.start();
	}

	protected static void play (params string[] lines)
	{
		foreach (string Line in lines)
		{
			Assert.Equal("", Player_Input.run(Line));
		}
	}

	protected static GameObject find (string name)
	{
		return Engine.Objects.FirstOrDefault(g => g.name == name);
	}

	protected static T part<T> (string name)
	{
		return find(name).GetComponent<T>();
	}
}
