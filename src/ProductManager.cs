/*
 * Data for one product on a scene object; productID stays -1 until assigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProductManager : MonoBehaviour
{
	public int productID = -1;
	public int productPrice;
	public int XP;
	public string spriteName = string.Empty;
	public List<int> ingredientIDs = new List<int>();
	public bool[] ingredientContains;
}
