using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, with the first scene's objects
/// that the start builds, and reads what the stand-ins printed.
/// </summary>
public class TestBase
{
	protected StringWriter output = new StringWriter ();

	public TestBase ()
	{
		Engine.Reset ();
		System.Console.SetOut (output);
		Scenes.Start ();
	}

	protected int Printed (string text)
	{
		return output.ToString ().Split (text).Length - 1;
	}

	protected static T Find<T> () where T : Object
	{
		return Object.FindObjectOfType<T> ();
	}
}
