/*
 * An empty class; it declares no members.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Tool {
	
	
}
