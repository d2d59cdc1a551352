using System;
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void Probe()
	{
		AppDomain.CurrentDomain.FirstChanceException += (o, e) => { if (!(e.Exception is System.Net.Sockets.SocketException)) Console.WriteLine("EXC " + e.Exception.GetType().Name + ": " + e.Exception.Message + " @ " + new System.Diagnostics.StackTrace(1, true).GetFrame(0)); };
		Boot.Start(); Boot.Server.Log = l => Console.WriteLine("SRV " + (l.Length > 200 ? l.Substring(0, 200) : l));
		Boot.ToWorldMap();
		Host.Frames(20);
		Console.WriteLine("STATE " + GameManager.GetState() + " ui " + GameManager.GetUI() + " script " + GameScript.IsActive());
		GameManager.worldManage.SendMessage("to_MapPlay_101");
		Host.Frames(5);
		Host.Labels("UI Root (2D) StroyShow/Camera/Anchor/Panel/StroyShow");
		Host.Press("btnChoose1");
		Host.Frames(30);
		Console.WriteLine("STATE " + GameManager.GetState() + " ui " + GameManager.GetUI() + " adv " + (GameManager.adventure != null));
		Host.Press("BtnRollDice");
		Host.Frames(80);
		Console.WriteLine("ACTION " + GameManager.adventure.GetAction() + " pos " + GameManager.adventure.transform.position + " dice " + GameManager.adventure.mDiceU3D.GetResult());
	}
}
