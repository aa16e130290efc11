/*
 * Lets a map be built by placing prefab instances over a background sprite. stateName selects one
 * of four prefab lists and placeableObjectIndex selects an entry in it; currentPlaceableObject
 * creates and caches a preview instance, PlaceDownCurrentAndGetNewObject leaves that instance in
 * the scene and starts a fresh copy of the same prefab, and DestroyCurrent removes the preview.
 * Placed devices are collected in obstacleList with their touch input turned off. The editor also
 * keeps a 19 by 31 cell grid, tile sizes, a level asset and zombie refresh assets.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieEvilMapEditor : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    private Sprite _background;
    public TextureRegion background
    {
        get
        {
            // With no background sprite yet, both getters return null instead of throwing.
            if (_background == null)
            {
                return null;
            }

            return _background.imageRegion;
        }
    }

    public GameObject mapObject
    {
        get
        {
            if (_background == null || _background.gameObject == null)
            {
                return null;
            }

            return _background.gameObject;
        }
    }

    public void SetBackground(TextureRegion region)
    {
        // The sprite is created once and placed at this object's local origin; later calls only
        // swap its image region.
        if (_background == null)
        {
            _background = Sprite.CreateSprite(region);
            _background.transform.parent = transform;
            _background.transform.localPosition = new Vector3(0, 0, 0);
        }
        _background.SetImageRegion(region);
    }

    public List<Obstacle> obstacleList;
    public ScriptableLevel scriptableLevel;



    [HideInInspector]
    public List<GameObject> PrefabPlaceableObjects;
    [HideInInspector]
    public List<GameObject> PrefabPlaceableDecorations;

    [HideInInspector]
    public List<GameObject> PrefabRussiaDecorations;

    [HideInInspector]
    public List<GameObject> PrefabCommonDecs;

    [HideInInspector]
    [SerializeField]
    public List<Vector2> ZombieFactoryPosition;

    [HideInInspector]
    [SerializeField]
    public List<ScriptableZombieRefresh> scriptableZombieRefresh;

    /// <summary>
    /// Cached preview shared by the getter and the placement methods; it stays set until replaced
    /// or destroyed, so changing placeableObjectIndex alone does not swap it.
    /// </summary>
    private GameObject _placeableObjectInstance;
    private int _placeableObjectIndex = -1;
    public int placeableObjectIndex
    {
        get
        {
            return _placeableObjectIndex;
        }
        set
        {
            _placeableObjectIndex = value;
        }
    }
    public GameObject currentPlaceableObject
    {
        get
        {
            List<GameObject> list = null;
            if (stateName == "Device")
            {
                list = PrefabPlaceableObjects;
            }
            else if (stateName == "DecorationUSA")
            {
                list = PrefabPlaceableDecorations;
            }
            else if (stateName == "DecorationRussia")
            {
                list = PrefabRussiaDecorations;
            }
            else if (stateName == "DecorationCommon")
            {
                list = PrefabCommonDecs;
            }

            // Any other stateName, including the empty default, or an index outside the list
            // resets the index to -1 and yields null; with three prefabs, for example, an index of
            // 3 fails because 3 > 2.
            if (list == null || _placeableObjectIndex < 0 || _placeableObjectIndex > list.Count - 1)
            {
                _placeableObjectIndex = -1;
                return null;
            }

            if (_placeableObjectInstance == null)
            {
                _placeableObjectInstance = Instantiate(list[_placeableObjectIndex]);
                _placeableObjectInstance.transform.Translate(new Vector3(0f, 0f, -10f));
            }
            return _placeableObjectInstance;
        }
    }

    public void PlaceDownCurrentAndGetNewObject()
    {
        // In Device state the instance being placed must exist and carry an Obstacle;
        // currentPlaceableObject returns that same cached instance, which gets a reference back to
        // this editor and stops taking touches.
        if (stateName == "Device")
        {
            obstacleList.Add(_placeableObjectInstance.GetComponent<Obstacle>());
            currentPlaceableObject.GetComponent<Obstacle>().touchableObject.isTouchAble = false;
            _placeableObjectInstance.GetComponent<Obstacle>().mapEditor = this;
        }
        // Clearing the field detaches the placed object from the editor, which from here on tracks
        // only the new copy made from the same prefab index.
        _placeableObjectInstance = null;

        if (stateName == "Device")
        {
            _placeableObjectInstance = Instantiate(PrefabPlaceableObjects[_placeableObjectIndex]);
            // Only device copies get initialData(0); decoration copies are used exactly as
            // instantiated.
            _placeableObjectInstance.GetComponent<Obstacle>().initialData(0);
        }
        else if (stateName == "DecorationUSA")
        {
            _placeableObjectInstance = Instantiate(PrefabPlaceableDecorations[_placeableObjectIndex]);
        }
        else if (stateName == "DecorationRussia")
        {
            _placeableObjectInstance = Instantiate(PrefabRussiaDecorations[_placeableObjectIndex]);
        }
        else if (stateName == "DecorationCommon")
        {
            _placeableObjectInstance = Instantiate(PrefabCommonDecs[_placeableObjectIndex]);
        }
        _placeableObjectInstance.transform.Translate(new Vector3(0f, 0f, -10f));
    }

    public void DestroyCurrent()
    {
        if (_placeableObjectInstance != null)
        {
            // The field is not reset; Unity's overloaded equality reports the destroyed object as
            // null, so the next currentPlaceableObject read instantiates a fresh preview.
            DestroyImmediate(_placeableObjectInstance.gameObject);
        }
    }

    public void GetNewObject()
    {
        if (_placeableObjectIndex < 0)
        {
            return;
        }

        // Replaces the cached instance without destroying the previous one, and unlike the other
        // paths applies no z offset and no initialData call.
        if (stateName == "Device")
        {
            _placeableObjectInstance = Instantiate(PrefabPlaceableObjects[_placeableObjectIndex]);
        }
        else if (stateName == "DecorationUSA")
        {
            _placeableObjectInstance = Instantiate(PrefabPlaceableDecorations[_placeableObjectIndex]);
        }
        else if (stateName == "DecorationRussia")
        {
            _placeableObjectInstance = Instantiate(PrefabRussiaDecorations[_placeableObjectIndex]);
        }
        else if (stateName == "DecorationCommon")
        {
            _placeableObjectInstance = Instantiate(PrefabCommonDecs[_placeableObjectIndex]);
        }
    }
    /// <summary>
    /// Tile size is fixed at 28 wide by 32 high, returned as constants rather than serialized.
    /// </summary>
    public float tileWidth
    {
        get { return 28.0f; }
    }
    public float tileHeight
    {
        get { return 32.0f; }
    }
    /// <summary>
    /// Not serialized, so col, row and stateName return to their initial values whenever Unity
    /// reloads the object.
    /// </summary>
    [System.NonSerialized]
    public System.Int32 col = MapData.COLUMNS;
    [System.NonSerialized]
    public System.Int32 row = MapData.ROWS;
    [System.NonSerialized]
    public string stateName = string.Empty;

    /// <summary>
    /// Nineteen rows of 31 cells, each row wrapped in this class's own IntArray so the grid can be
    /// serialized.
    /// </summary>
    [HideInInspector]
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
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31]),
		new IntArray(new int [31])
	};

    /// <summary>
    /// Same layout as ScriptableMap.IntArray but a separate nested type, so values of one do not
    /// convert to the other.
    /// </summary>
    [System.Serializable]
    public class IntArray
    {
        [SerializeField]
        private int[] _values;

        public IntArray(int size)
        {
            _values = new int[size];
        }

        public IntArray()
        {
            _values = new int[0];
        }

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

        public int Length
        {
            get { return _values.Length; }
        }
    }
}
