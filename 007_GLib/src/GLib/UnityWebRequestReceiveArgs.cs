/*
 * Carries received bytes either as one array with its length, or as a list of copied chunks whose
 * sizes add up in length. CByteArray merges the chunks into data.
 */
using System;
using System.Collections.Generic;

namespace GLib
{
	/// <summary>
	/// 数据接受参数
	/// </summary>
	public class UnityWebRequestReceiveArgs:EventArgs
	{

		public byte[] data;
		public List<byte[]> arrays;
		public int length = 0;

		public UnityWebRequestReceiveArgs(){

		}
		public UnityWebRequestReceiveArgs(byte[] receiveData,int dataLength){
			data = receiveData;
			length = dataLength;
		}

		public void SetData(byte[] receiveData,int dataLength){
			data = receiveData;
			length = dataLength;
		}
		public void AppendData(byte[] receiveData,int dataLength){
			if (arrays  == null) {
				arrays = new List<byte[]>();
			}
			// Copying keeps a chunk intact when the caller reuses its buffer for the next one.
			arrays.Add (GetNewArray (receiveData, dataLength));
			length = length + dataLength;
		}
		private byte[]  GetNewArray(byte[] receiveData,int dataLength){
			byte[] newArray = new byte[dataLength];
			Array.Copy (receiveData,0,newArray,0,dataLength);
			return newArray;
		}
		public void CByteArray()
		{
			if(arrays.Count == 1){
				data = arrays [0];
				arrays.Clear ();
			}else{
				int number = 0;
				if (data == null) {
					data = new byte[length];
				}
				int size = 0;
				// number is the sum of the earlier chunk lengths, so chunks of 3 and 5 bytes land
				// at offsets 0 and 3 in an 8-byte array.
				for (int i = 0; i < arrays.Count; i++) {
					number = number + size;
					size = arrays [i].Length;
					Array.Copy (arrays [i], 0, data, number, arrays [i].Length);
				}
			}
		}
		public void Release()
		{
			arrays.Clear();
			data = null;
		}
	}
}
