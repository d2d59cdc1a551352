/*
 * Bundles one reward: score, exp, gold and diamond amounts plus an item id with its count, all set
 * by the constructor.
 */
using UnityEngine;

public class Award
{
  public int score;
	public int exp;
  public int gold;
  public int diamond;
  public string stuffId;
  public int stuffCount;
  
  public Award(int score, int exp, int gold, int diamond, string stuffId, int stuffCount)
  {
    this.score = score;
	this.exp = exp;
    this.gold = gold;
    this.diamond = diamond;
    this.stuffId = stuffId;
    this.stuffCount = stuffCount;
  }
}
