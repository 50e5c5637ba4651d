/*
 * Stores the picked character as a static number and loads the Play scene. The static keeps its
 * value across the scene change, and GameController matches it to pick the pictures numbered
 * chosen to chosen + 3.
 */
using UnityEngine;

public class Choose : MonoBehaviour {
	/// <summary>
	/// Holds -1 until a pick is made; the picks 1, 5, 9 and 13 fall below 16.
	/// </summary>
	public static int chosen = -1;

	public void girl1()
	{
		chosen = 1;
		Application.LoadLevel ("Play");
	}

	public void girl2()
	{
		chosen = 5;
		Application.LoadLevel ("Play");
	}

	public void girl3()
	{
		chosen = 9;
		Application.LoadLevel ("Play");
	}

	public void girl4()
	{
		chosen = 13;
		Application.LoadLevel ("Play");
	}

	public void boy1()
	{
		chosen = 17;
		Application.LoadLevel ("Play");
	}

	public void boy2()
	{
		chosen = 21;
		Application.LoadLevel ("Play");
	}

	public void boy3()
	{
		chosen = 25;
		Application.LoadLevel ("Play");
	}

	public void boy4()
	{
		chosen = 29;
		Application.LoadLevel ("Play");
	}
}
