/*
 * Looks up MaterialNormal entries by id in a table built from the inspector array, and maps an id
 * to a description string by its hundreds digit.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class MaterialManager : MonoBehaviour {
	public MaterialNormal[] normalMaterialObject;
	Dictionary<int,MaterialNormal> 	_normalMaterialDic ;
	
	void Awake(){
		initialDic ();


	}	
	void initialDic(){
		_normalMaterialDic = new Dictionary<int,MaterialNormal> ();

		foreach (MaterialNormal material in normalMaterialObject) {
			// Dictionary.Add throws on a repeated id, so each entry in normalMaterialObject needs
			// a distinct id.
			_normalMaterialDic.Add(material.id, material);
		}
		
	}

	public static string GetNormalMaterialDes(int id){

		// Uses the hundreds digit of the id's last three digits as the index: 2345 gives 345, then
		// 3.
		return TextNames.MATERIAL_GET_ARRAY [(id % 1000) / 100];
	}

	public MaterialNormal GetNormalMaterialById(int id){
		// Builds the table on demand when called before Awake has run.
		if(_normalMaterialDic==null){
			initialDic();
		}
		if(_normalMaterialDic.ContainsKey(id)){
			return _normalMaterialDic[id];
		}else{
			return null;
		}
	}

}
