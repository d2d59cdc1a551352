/*
 * Shared holder of a Net instance whose Init and tick do nothing.
 */
using UnityEngine;

public class MyPush
{
	private Net m_net = new Net();

	public MyPush ()
	{
	}
	
	private static MyPush m_MyPush = null;

	public static MyPush Get()
	{
		if (m_MyPush == null)
		{
			m_MyPush = new MyPush();
		}
		return m_MyPush;
	}

	public void Init()
	{

	}
	
	public void tick()
	{

	}
}
