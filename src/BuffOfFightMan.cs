/*
 * Holds one buff's settings for a fighter. Fields start at their initializers, and init overwrites
 * most of them from the buff table row keyed by the ID as a string. Dispel, Name and Description
 * keep their initial values.
 */
using System;
using UnityEngine;

public class BuffOfFightMan
{
	public int ID;
	public int PicID=300101101;
	public int EffectID=400101101;
	public int Useful;
	public int Dispel=1;
	public int Last=2;	
	
	public buff_type Num1;
	public int Value1=-100;
	public buff_type Num2;
	public int Value2;
	
	public int buff_times;
	
	public string Name=string.Empty;
	public string Description = StaticTableData.GetTips(103018.ToString());
	
	
	
	/// <summary>
	/// Each cell is read as a string and parsed with Convert.ToInt32, so a non-numeric cell throws.
	/// Num1 and Num2 are cast to buff_type, and buff_times returns to 0 on every call.
	/// </summary>
	public void init(int aa){
		ID=aa;
		
		TableData aT=  StaticTableData.Get_BuffData_ForKey(aa.ToString());
		PicID=Convert.ToInt32(  aT.Get_StrValue_ForKey("PicID")   );
		EffectID=Convert.ToInt32( aT.Get_StrValue_ForKey("EffectID")  );
		
		Useful = Convert.ToInt32( aT.Get_StrValue_ForKey("Useful")  );	
		Last = Convert.ToInt32( aT.Get_StrValue_ForKey("Last")  );	
		
		Num1 = (buff_type)Convert.ToInt32( aT.Get_StrValue_ForKey("Num1")  );	
		Debug.Log("buff_type0 = "+Num1);
		Value1 = Convert.ToInt32( aT.Get_StrValue_ForKey("Value1")  );	
		Num2 = (buff_type)Convert.ToInt32( aT.Get_StrValue_ForKey("Num2")  );	
		Value2 = Convert.ToInt32( aT.Get_StrValue_ForKey("Value2")  );	
		
		buff_times = 0;
	}
}
