/*
 * Keeps missions in one static registry: Add, Remove and Get manage it, and checkList passes each
 * game event to every mission. A mission counts an event only when both its type and object id
 * match, and it caps its counter at the goal, so IsCompleted turns true once enough counts arrive.
 */
using System;
using System.Collections;
using UnityEngine;

public class Mission
{
  string  id;
  MissionType  type;
  string  title;
  string  description;
  
  string  objId;
  int     counter,
          goal;
  Award   award;
  
  public Mission(string id, MissionType type, string title, string description,
                 string objId, int goal, Award award)
  {
    this.id = id;
    this.type = type;
    this.title = title;
    this.description = description;
    
    this.objId = objId;
    this.counter = 0;
    this.goal = goal;
	  this.award = award;
  }
  
  /// <summary>
  /// Add uses Contains, which compares references here, so two distinct missions sharing an id can
  /// both be registered.
  /// </summary>
  private static ArrayList list = new ArrayList();
  
  public static Mission[] List
  {
    get
    {
      // Callers get a copy, so changing the returned array leaves the registry untouched.
      Mission[] ret = new Mission[list.Count];
      list.CopyTo(ret);
      return ret;
    }
  }
  
  public string Id { get { return this.id; } }
  public MissionType Type { get { return this.type; } }
  public string Title { get { return this.title; } }
  public string Description { get { return this.description; } }
  public string ObjId { get { return this.objId; } }
  public int Counter { get { return this.counter; } }
  public int Goal { get { return this.goal; } }
  public Award Award { get { return this.award; } }
  
  public bool IsCompleted { get { return (this.counter == this.goal); } }
  
  public void checkGoal(MissionType type, string objId, int count)
  {
    if ((this.type == type) && (this.objId == objId))
    {
      this.counter += count;
      // Example: with goal 5, counter 4 and count 3, the sum is 7, which is capped to 5, so
      // IsCompleted becomes true.
      this.counter = Mathf.Min(this.counter, this.goal);
    }
  }
  
  public static bool Add(Mission mission)
  {
    if (list.Contains(mission))
    {
      return false;
    }
    
    list.Add(mission);
    return true;
  }
  
  public static bool Remove(string id)
  {
    foreach (Mission mission in list)
    {
      if (mission.id == id)
      {
        // Returning at once matters, since continuing a foreach over a modified ArrayList would
        // throw; only the first match is removed.
        list.Remove(mission);
        return true;
      }
    }
    return false;
  }
  
  public static Mission Get(string id)
  {
    foreach (Mission mission in list)
    {
      if (mission.id == id)
      {
        return mission;
      }
    }
    return null;
  }
  
  public static void Clear()
  {
    list.Clear();
  }
  
  public static void checkList(MissionType type, string objId, int count)
  {
    foreach (Mission mission in list)
    {
      mission.checkGoal(type, objId, count);
    }
  }
}
