/*
 * Wraps ints so that in memory they exist only as AES-encrypted strings keyed by
 * KeyManager.Instance._DataKey; EnIntList keeps a list of such values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MEncription : MonoBehaviour {
	public struct EnInt
	{
		private String value;
		
		public int Self
		{
			// Every read decrypts and parses, and every write formats and encrypts, so KeyManager
			// must be awake before any EnInt is touched.
			get {return int.Parse(CryptUtil.AESDecryptString(value,KeyManager.Instance._DataKey));}
			set {
				this.value = CryptUtil.AESEncryptString(value.ToString(),KeyManager.Instance._DataKey); 
			}
		}
		
		public String ToString()
		{
			return Self.ToString();
		}
	}
	
	public struct EnIntList
	{
		private List<EnInt> list;
		
		public List<EnInt> Self
		{
			get {
				return list;
			}
			set {
				list = value;
			}
		}
		
		public void Add(int value)
		{
			// The list is created lazily. Because EnIntList is a struct, a copy taken before this
			// first Add still holds a null list, while copies taken later share the same List.
			if(list == null)
			{
				list = new List<EnInt>();
			}
			
			EnInt	temp = new EnInt();
			temp.Self = value;
			list.Add(temp);
		}
		
		public void RemoveAt(int num)
		{
			if(list != null)
			{
				list.RemoveAt(num);
			}
		}
		
		public void Clear()
		{
			if(list != null)
			{
				list.Clear();
			}
		}
	}
}
