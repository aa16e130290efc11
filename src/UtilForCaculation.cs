/*
 * Static helpers for box overlap between sprites, 2D distance that ignores z, and comma grouping
 * of a digit string.
 */
using UnityEngine;
using System;

public class UtilForCaculation  
{
	/// <summary>
	/// To determine the collision between two sprite
	/// </summary>
	/// <returns><c>true</c>, if sprite2 collides with sprite1, <c>false</c> otherwise.</returns>
	/// <param name="sprite1">Sprite1.</param>
	/// <param name="sprite2">Sprite2.</param>
	public static bool isCollision(Sprite sprite1, Sprite sprite2)
	{
		// Each sprite's box is centred on its position, reaching half its lossy width and height
		// to each side.
		float left1 = sprite1.Position.x-sprite1.rectangle.LossyBounds.width/2;
		float right1 = sprite1.Position.x+sprite1.rectangle.LossyBounds.width/2;
		float bottom1 = sprite1.Position.y-sprite1.rectangle.LossyBounds.height/2;
		float top1 = sprite1.Position.y+sprite1.rectangle.LossyBounds.height/2;
		float left2 = sprite2.Position.x-sprite2.rectangle.LossyBounds.width/2;
		float right2 = sprite2.Position.x+sprite2.rectangle.LossyBounds.width/2;
		float bottom2 = sprite2.Position.y-sprite2.rectangle.LossyBounds.height/2;
		float top2 = sprite2.Position.y+sprite2.rectangle.LossyBounds.height/2;
		
		return isCollision(left1,bottom1,right1,top1,left2,bottom2,right2,top2);
	}
    public static bool isCollision(float left1, float bottom1, float right1, float top1, float left2, float bottom2, float right2, float top2)
    {
        // Boxes overlap unless one lies wholly beside, above or below the other; touching edges
        // count as a collision.
        if (left1 > right2 || top1 < bottom2 || right1 < left2 || bottom1 > top2)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
	/// <summary>
	/// To calculate the distance between two object
	/// </summary>
	/// <returns>The between.</returns>
	/// <param name="position1">Position1.</param>
	/// <param name="position2">Position2.</param>
	public static float DistanceBetween(Vector3 position1 , Vector3 position2)
	{
		float x1 = position1.x;
		float y1 = position1.y;
        float x2 = position2.x;
		float y2 = position2.y;
		
		float width = Math.Abs(x1-x2);
		float height = Math.Abs(y1-y2);
		
		// Only x and y are used, so objects at different z but the same x and y are 0 apart.
		return Mathf.Sqrt(width*width+height*height);
	}	
	
	public static string GetNumberString(string s)
    {
        string result = s;
        // Commas follow a leading group of 1 to 3 characters: "1234567" has 7 characters, giving 2
        // commas after a group of 1, so "1,234,567"; "123456" has remainder 0, so one comma after
        // 3 gives "123,456".
        int commaCount = s.Length / 3;
        int firstGroupLength = s.Length % 3;

        if (firstGroupLength == 0)
        {
            commaCount -= 1;
            firstGroupLength = 3;
        }

        for (int i = 0; i < commaCount; i++)
            result = result.Insert(firstGroupLength + 3 * i + i, ",");
        return result;
    }
}
