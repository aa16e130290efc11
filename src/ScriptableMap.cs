/*
 * Stores a map asset as a texture region plus a grid of 15 rows by 31 integer cells, each row
 * wrapped in the serializable IntArray class because Unity does not serialize arrays of arrays
 * directly.
 */
using System;
using UnityEngine;
	
public class ScriptableMap : ScriptableObject
{
	public TextureRegion mapTexture;
	public IntArray[] cells = new IntArray[]
	{
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31])
	};
	
	[Serializable]
	public class IntArray
	{
		[SerializeField]
		private int [] _values;
		
		public IntArray(int size)
		{
			_values = new int [size];
		}
		
		public IntArray()
		{
			_values = new int [0];
		}
		
		/// <summary>
		/// An int[] argument binds here and is stored as is, not copied; a single int, as in
		/// IntArray(5), picks the size constructor instead and gives five zeros.
		/// </summary>
		public IntArray(params int [] values)
		{
			_values = values;
		}
		
		public int this [int index]
		{
			get
			{
				return _values [index];
			}

			set 
			{
				_values [index] = value;
			}
		}
		
		public int Length
		{
			get { return _values.Length; }
		}
	}
}
