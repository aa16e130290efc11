/*
 * Parses a tab-separated text resource into a static list of device records and a lookup keyed by
 * the first two columns, setting only damage from the third column. Each init replaces both
 * collections, reading rows after row 0 until a row contains "end".
 */
using UnityEngine;
using System.Collections.Generic;

public class DeviceData
{
	public static List<ScriptableObstacle>			devicesData;
	public static Dictionary<string, ScriptableObstacle>	devicesDictionary;
   
    public static void init() {
		devicesData	= new List<ScriptableObstacle>();
		devicesDictionary = new Dictionary<string, ScriptableObstacle>();
		TextAsset text = Resources.Load ("texttest") as TextAsset;

		if ( text != null ) {
			string fileText         = text.ToString ();
			string[] rows	= fileText.Split ( '\n' );
			for ( int i = 1; i < rows.Length; i++ ) {
				if ( rows [i].Contains ( "end" ) )
					break;
				string[] cells	= rows [i].Split ( '\t' );

				ScriptableObstacle device	= new ScriptableObstacle ();
				device.damage		= int.Parse ( cells [2] );
				devicesData.Add ( device );

				// The key joins the first two cells with no separator, and Dictionary.Add throws
				// if the same key appears twice.
				string devicekey = cells [0] + cells [1];
				devicesDictionary.Add (devicekey, device);
			
			}
		}
	}
}
