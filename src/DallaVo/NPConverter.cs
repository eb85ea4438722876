/*
 * Static helpers that flatten an int-keyed Hashtable into a list of its values and convert angles
 * between degrees and radians.
 */
using System.Collections;

namespace DallaVo {
	
	public class NPConverter
	{
		public static ArrayList HashTableToArrayList(Hashtable hTable)
		{
			ArrayList returnList = new ArrayList();
			
			// Each key is cast to int, so a non-int key throws InvalidCastException; values come
			// out in Hashtable enumeration order.
			foreach (int key in hTable.Keys)
			{
				returnList.Add(hTable[key]);
			}
			
			return returnList;
		}
		
		public static float ConvertToRadians (float angleInDegrees)
		{
			// For example, 180 degrees gives 180 / 360 * 2π = π.
			return angleInDegrees / 360.0f * (2f * (float)System.Math.PI);
		}
		
		public static float ConvertToDegrees (float angleInRadians)
		{
			return angleInRadians * (360f / (2f * (float)System.Math.PI));
		}
	}
}
