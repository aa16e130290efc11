/*
 * Wraps an int array in a serializable class, so Unity can store it as a field, with an indexer
 * and Length that pass straight through to it.
 */
using System;
using UnityEngine;

[Serializable]
public class IntArray
{
	[SerializeField]
	private int [] _values;
	
    public IntArray(int size) 
	{
		_values = new int[size];
	}
	
	public  IntArray()
	{
		_values = new int[0];
	}
	
	/// <summary>
	/// The params array is kept, not copied, so the caller's array and GetValues both share the
	/// stored data.
	/// </summary>
	public IntArray(params int[] values)
	{
		_values = values;
	}
	
	public int this[int index]
	{
		get 
		{	
			return _values[index];
		}
		set
		{
			_values[index] = value;
		}
	}

    public int[] GetValues()
    {
        return _values;
    }
	
	public int Length{
		get{
			return _values.Length;
		}
	}
}
