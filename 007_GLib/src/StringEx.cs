/*
 * A string.Format replacement that reuses one static StringBuilder shared by all calls, grows its
 * capacity beforehand from a rough size estimate, and returns a new string built from it.
 */
using UnityEngine;
using System.Text;

public class StringEx
{
	static StringBuilder sb = new StringBuilder();

	// 复用StringBuilder的string.Format，格式化前预先扩容
	public static string Format(string format,params object[] args)
	{
		// A null format or a null args array returns format unchanged, with no formatting done.
		if(format == null || args == null)
			return format;
		
		// <扩容检查
		int size = format.Length;
		for(int i=0; i<args.Length; i++)
		{
			if(args[i] is string) size += ((string)args[i]).Length;
			else if(args[i] is int) size += 16; 
			else if(args[i] is double) size += 16; 
			else if(args[i] is float) size += 16; 
			else size += 8; // 对象等类型缺省8大小
		}
		
		// 扩容检查
		if(size > sb.Capacity)
			sb.Capacity = size;
		// 扩容检查>
		
		sb.Length = 0;
		
		sb.AppendFormat(format, args);
		
		return sb.ToString();
	}
}
