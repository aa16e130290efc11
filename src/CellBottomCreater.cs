/*
 * Draws the grid of footprint cells under an obstacle being placed, plus four arrow buttons that
 * nudge it. Awake pools 16 cell objects, wires the arrows, and parks itself inactive under
 * obstacleWrapper. SetSize lays out sizeI by sizeJ cells centred on the wrapper and puts the
 * arrows just past each edge, and SetCellState tints every cell. An arrow click moves the wrapper
 * one cell and, if CheckCells rejects the new spot, moves it straight back, so a rejected step
 * leaves the position unchanged.
 */
using UnityEngine;

public class CellBottomCreater : BaseMonoBehaviour
{
	public TextureRegion normalCellTex;
	public TextureRegion redCellTex;
	public GameObject prefabCell;
	public GameObject obstacleWrapper;
	public Sprite[] arrows = new Sprite[4];
	
	
	/// <summary>
	/// Pool of 16 cells that SetSize indexes as i*sizeJ+j, so sizeI*sizeJ must not exceed 16.
	/// </summary>
	private GameObject[] cells = new GameObject[16];
	private Vector2[] _position = new Vector2[16];
	
	private ObstacleWraper _wrapper;
	void Awake()
	{
		_wrapper = obstacleWrapper.GetComponent<ObstacleWraper>();
		for (int i = 0; i < 16; i++)
		{
			cells[i] = GameObject.Instantiate(prefabCell);
			cells[i].transform.parent = transform;
			cells[i].SetActive(false);
		}
		
		// Pressing an arrow selects the obstacle, locks dragging to one axis (Y for arrows 0 and
		// 1, X for 2 and 3) and stores the negated arrow offset in deltaPositon.
		arrows[0].touchableObject.SetDownEvent(()=>{
			_wrapper.obstacleCreater.selected = true;
			_wrapper.obstacleCreater.moveState = ObstacleCreater.MoveState.DirectY;
			_wrapper.deltaPositon = -1*arrows[0].LocalPosition;
			return false;
		});
		arrows[1].touchableObject.SetDownEvent(()=>{
			_wrapper.obstacleCreater.selected = true;
			_wrapper.obstacleCreater.moveState = ObstacleCreater.MoveState.DirectY;
			_wrapper.deltaPositon = -1*arrows[1].LocalPosition;
			return false;
		});
		arrows[2].touchableObject.SetDownEvent(()=>{
			_wrapper.obstacleCreater.selected = true;
			_wrapper.obstacleCreater.moveState = ObstacleCreater.MoveState.DirectX;
			_wrapper.deltaPositon = -1*arrows[2].LocalPosition;
			return false;
		});
		arrows[3].touchableObject.SetDownEvent(()=>{
			_wrapper.obstacleCreater.selected = true;
			_wrapper.obstacleCreater.moveState = ObstacleCreater.MoveState.DirectX;
			_wrapper.deltaPositon = -1*arrows[3].LocalPosition;
			return false;
		});
		
		// Steps are 32 units vertically and 28 horizontally, and each click undoes its own move
		// when the new place is not available.
		arrows[0].touchableObject.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			Utils.Move(obstacleWrapper, 0, 32f);
			if (!CheckCells())
				Utils.Move(obstacleWrapper, 0, -32);
		});
		arrows[1].touchableObject.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			Utils.Move(obstacleWrapper, 0, -32f);
			if (!CheckCells())
				Utils.Move(obstacleWrapper, 0, 32);
		});
		arrows[2].touchableObject.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			Utils.Move(obstacleWrapper, -28, 0);
			if (!CheckCells())
				Utils.Move(obstacleWrapper, 28, 0);
		});
		arrows[3].touchableObject.SetClickEvent(()=>{
			SoundManager.GetInstance().Play("common_click", 1);
			Utils.Move(obstacleWrapper, 28, 0);
			if (!CheckCells())
				Utils.Move(obstacleWrapper, -28, 0);
		});
		
		gameObject.SetActive(false);
		transform.parent = obstacleWrapper.transform;
	}
	public bool CheckCells()
	{
		// Check IsPlaceAvailable...
		if (!_wrapper.CheckIsPlaceAvailable())
		{
			// Shows a red tip so the player sees why the move was undone.
			TipsWordsView.GetInstance().Show("You can't place a device here! ", TipsColor.Red);
			return false;
		}
		return true;
	}
	public void SetSize(int sizeI, int sizeJ)
	{
		float verticalSize = MapData.size.y;
		for (int i = 0; i < 16;i++)
		{
			// Every pooled cell is hidden first, so a smaller grid leaves no cells from a larger
			// one.
			cells[i].SetActive(false);
		}
		for (int i = 0; i < sizeI ; i ++ )
		{
			for (int j = 0; j < sizeJ; j ++)
			{
				// Cells are 28 wide and MapData.size.y tall, centred on the origin: with sizeJ =
				// 2, x is (-1+0.5)*28 = -14 for j = 0 and 14 for j = 1.
				_position[i*sizeJ+j] = new Vector2((-sizeJ/2f+0.5f)*28, (-sizeI/2f+0.5f)*verticalSize)+new Vector2(28*j, 0)+new Vector2(0, verticalSize*i);
				cells[i*sizeJ+j].SetActive(true);
				cells[i*sizeJ+j].transform.localPosition = new Vector3(_position[i*sizeJ+j].x, _position[i*sizeJ+j].y, 0);
			}
		}
		// Arrows sit 30 units beyond the left and right edges and 40 beyond the top and bottom.
		arrows[2].LocalPosition = new Vector2(-sizeJ/2f*28, 0) + new Vector2(-30, 0);
		arrows[0].LocalPosition = new Vector2(0, sizeI/2f*verticalSize) + new Vector2(0, 40);
		arrows[1].LocalPosition = new Vector2(0, -sizeI/2f*verticalSize) + new Vector2(0, -40);
		arrows[3].LocalPosition = new Vector2(sizeJ/2f*28, 0) + new Vector2(30, 0);
	}
	
	public void SetCellState(bool isEmpty)
	{
		// All 16 cells are tinted, including the ones SetSize left inactive.
		if (isEmpty)
		{
			for (int i = 0; i < 16; i++)
			{
				cells[i].GetComponent<Sprite>().SetImageRegion(normalCellTex);
			}
		}
		else
		{
			for (int i = 0; i < 16; i++)
			{
				cells[i].GetComponent<Sprite>().SetImageRegion(redCellTex);
			}
		}
	}
}
