/*
 * Shows an integer as a row of digit sprites that are created on the first ShowValue call. Each
 * call hides the whole row and then enables only as many sprites as the number has digits, packed
 * into the highest indexes. SetColor tints every sprite, so it runs after that first call.
 */
using System.Collections.Generic;
using UnityEngine;
public class NumberCreater : MonoBehaviour {
	
	public int maxLength = 7;

	public float offset = -10f;
	public TextureRegion[] digit = new TextureRegion[10];
	public int defaltValue;
	List<Sprite> _digits;

	void Awake() {

	}

	void InitialNumbers() {
		
		_digits = new List<Sprite>();
		for (int i=0; i < maxLength; i++){
			
			Sprite digitSprite = Sprite.CreateSprite(digit[0]);
			digitSprite.transform.parent = this.gameObject.transform;
			// With the default offset of -10, index 0 sits at x 0 and index 6 at x -60, so higher
			// indexes lie further along the offset direction.
			digitSprite.transform.localPosition = Vector3.zero + new Vector3(offset*i, 0f,0f);
			
			// Shifts the parent by -offset once per sprite, 70 units in all for the defaults.
			this.gameObject.transform.Translate (new Vector3(-1f * offset, 0f,0f));
	
			_digits.Add(digitSprite);
			_digits[i].gameObject.SetActive(false);
		}
			
	}

	public void ShowValue (int number) {
		// Skips redraw when the value is unchanged; the first call always draws, even a value equal
		// to the inspector's defaltValue.
		if (_digits == null) {
			InitialNumbers();
		} else if (defaltValue == number) {
			return;
		}

		for(int i =0;i <maxLength;i++){
			_digits[i].gameObject.SetActive(false);
		}

		defaltValue = number;

		// Zero and negative numbers both show a single 0 in the last slot.
		if (number <= 0) {
			_digits[maxLength - 1].gameObject.SetActive(true);
			_digits[maxLength -1 ].SetImageRegion(digit[0]);
			return;
		}
		// Counts decimal digits: 123 gives length 3.
		int length = 1;
		int work = number/10;
		int j = 0;
		while(work != 0)
		{
			length ++ ;
			work /= 10;
			j++;
		}

        int k = 0; 
		while (number != 0) {
			// Writes the least significant digit first, from index maxLength - length upward, so
			// 123 with maxLength 7 puts 3 at index 4, 2 at 5 and 1 at 6, leaving the leading digit
			// in the last slot.
			_digits[maxLength - length + k ].gameObject.SetActive(true);
			_digits[maxLength - length + k].SetImageRegion(digit[number % 10]);
			number = number / 10;
			k++;
		}
	}

    public void SetColor(Color color)
    {
        for(int i=0;i<maxLength;i++)
        {
            _digits[i].meshWrapper.Color = color;
        }
    }
}
