using UnityEngine;
/// <summary>
/// Helpers for index arrays used to pick random items.
/// </summary>
public class randomizeArray : MonoBehaviour {
	public int[] creatAnSimpleIntArray(int theLength)
	{
		int[] simpleIntArray = new int[theLength];
		for(int i=0;i<theLength;i++){
			simpleIntArray[i]=i;
		}
		return simpleIntArray;
	}
	
	/// <summary>
	/// Shuffles in place and returns the same array, so the argument is changed too.
	/// </summary>
	public int[] shuffleInt(int[] oriArray)
	{
		int[] array = oriArray;
		for (int i = array.Length - 1; i > 0; i--) 
		{
			// The upper bound is excluded, so i + 1 lets an element stay where it was.
			int r = Random.Range(0, i + 1);
			int tmp = array[i];
			array[i] = array[r];
			array[r] = tmp;
		}
		return array;
	}

}
