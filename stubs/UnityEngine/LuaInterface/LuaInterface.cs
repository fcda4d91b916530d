// Stand-in for tolua's LuaInterface (LuaState, LuaTable, LuaFunction, LuaException, LuaBaseRef),
// written from the program's callers. It hands the Lua work on to MoonSharp (a pure managed Lua
// interpreter, served as the MoonSharp package), so scripts really run: a LuaState owns one
// MoonSharp Script, and tolua's C-API stack (LuaGetTop/LuaSetTop/LuaPop, Push, LuaCreateTable,
// LuaSetTable, CheckLuaTable) is a list of MoonSharp values with the same index rules (1 is the
// bottom, -1 the top). Files are found in the search paths (AddSearchPath), then as given;
// Require loads a dotted module name ("Common.MainLua" is Common/MainLua.lua) once.
using System;
using System.Collections.Generic;
using System.IO;
using MoonSharp.Interpreter;

namespace LuaInterface
{
	public class LuaException : Exception
	{
		public LuaException(string msg) : base(msg)
		{
		}
	}

	public abstract class LuaBaseRef : IDisposable
	{
		protected LuaState luaState;
		protected DynValue value;

		public virtual void Dispose()
		{
			value = null;
		}
	}

	public class LuaTable : LuaBaseRef
	{
		internal LuaTable(LuaState state, DynValue table)
		{
			luaState = state;
			value = table;
		}

		internal Table Table
		{
			get { return value.Table; }
		}

		public LuaState GetLuaState()
		{
			return luaState;
		}

		/// <summary>
		/// Pushes this table on its state's stack.
		/// </summary>
		public void Push()
		{
			luaState.PushValue(value);
		}

		public void SetTable(string key, LuaTable table)
		{
			value.Table.Set(key, table == null ? DynValue.Nil : table.value);
		}
	}

	public class LuaFunction : LuaBaseRef
	{
		List<DynValue> m_args = new List<DynValue>();

		internal LuaFunction(LuaState state, DynValue function)
		{
			luaState = state;
			value = function;
		}

		public void BeginPCall()
		{
			m_args.Clear();
		}

		public void Push(object arg)
		{
			m_args.Add(luaState.ToValue(arg));
		}

		/// <summary>
		/// Calls the function with the arguments pushed since BeginPCall; a Lua error comes back as a
		/// LuaException.
		/// </summary>
		public void PCall()
		{
			luaState.Invoke(value, m_args.ToArray());
		}

		public void EndPCall()
		{
			m_args.Clear();
		}

		public void Call()
		{
			luaState.Invoke(value, new DynValue[0]);
		}

		public void Call<T>(T arg)
		{
			luaState.Invoke(value, new DynValue[] { luaState.ToValue(arg) });
		}
	}

	public class LuaState : IDisposable
	{
		Script m_script = new Script(CoreModules.Preset_Complete);
		List<DynValue> m_stack = new List<DynValue>();
		List<string> m_searchPaths = new List<string>();
		HashSet<string> m_required = new HashSet<string>();

		// As in tolua, a script's print goes to the engine's log.
		public LuaState()
		{
			m_script.Options.DebugPrint = s => UnityEngine.Debug.Log(s);
		}

		public void AddSearchPath(string fullPath)
		{
			if (!m_searchPaths.Contains(fullPath))
			{
				m_searchPaths.Add(fullPath);
			}
		}

		public void RemoveSeachPath(string fullPath)
		{
			m_searchPaths.Remove(fullPath);
		}

		public void DoString(string chunk)
		{
			try
			{
				m_script.DoString(chunk);
			}
			catch (InterpreterException e)
			{
				throw new LuaException(e.DecoratedMessage ?? e.Message);
			}
		}

		public void DoFile(string fileName)
		{
			string path = FindFile(fileName);
			if (path == null)
			{
				throw new LuaException(string.Format("no Lua file {0} to run", fileName));
			}
			try
			{
				m_script.DoString(File.ReadAllText(path), null, fileName);
			}
			catch (InterpreterException e)
			{
				throw new LuaException(e.DecoratedMessage ?? e.Message);
			}
		}

		public void LuaDoFile(string fileName)
		{
			DoFile(fileName);
		}

		/// <summary>
		/// Runs a module once: "a.b" is the file a/b.lua (or a/b) in the search paths.
		/// </summary>
		public void Require(string fileName)
		{
			if (m_required.Contains(fileName))
			{
				return;
			}
			string file = fileName.Replace('.', '/');
			if (FindFile(file) == null)
			{
				file = file + ".lua";
			}
			DoFile(file);
			m_required.Add(fileName);
		}

		/// <summary>
		/// The global function of that name ("a.b" looks up b in the global table a), or null.
		/// </summary>
		public LuaFunction GetFunction(string name, bool beLogMiss)
		{
			DynValue v = DynValue.NewTable(m_script.Globals);
			foreach (string part in name.Split('.'))
			{
				if (v.Type != DataType.Table)
				{
					v = DynValue.Nil;
					break;
				}
				v = v.Table.Get(part);
			}
			if (v.Type != DataType.Function && v.Type != DataType.ClrFunction)
			{
				if (beLogMiss)
				{
					UnityEngine.Debug.LogWarning("no Lua function called " + name);
				}
				return null;
			}
			return new LuaFunction(this, v);
		}

		public int LuaGetTop()
		{
			return m_stack.Count;
		}

		public void LuaSetTop(int newTop)
		{
			if (newTop < 0)
			{
				newTop = m_stack.Count + newTop + 1;
			}
			while (m_stack.Count > newTop)
			{
				m_stack.RemoveAt(m_stack.Count - 1);
			}
			while (m_stack.Count < newTop)
			{
				m_stack.Add(DynValue.Nil);
			}
		}

		public void LuaPop(int amount)
		{
			LuaSetTop(-amount - 1);
		}

		public void LuaCreateTable(int narr, int nrec)
		{
			m_stack.Add(DynValue.NewTable(m_script));
		}

		/// <summary>
		/// table[key] = value, with the table at stackPos, the key below the top and the value on
		/// top; the key and value are popped.
		/// </summary>
		public void LuaSetTable(int stackPos)
		{
			DynValue table = Get(stackPos);
			DynValue key = Get(-2);
			DynValue val = Get(-1);
			table.Table.Set(key, val);
			LuaPop(2);
		}

		public LuaTable CheckLuaTable(int stackPos)
		{
			DynValue v = Get(stackPos);
			if (v.Type != DataType.Table)
			{
				throw new LuaException(string.Format("wanted a Lua table but found {0}", v.Type));
			}
			return new LuaTable(this, v);
		}

		public void Push(string str)
		{
			m_stack.Add(str == null ? DynValue.Nil : DynValue.NewString(str));
		}

		public void Push(UnityEngine.Object obj)
		{
			m_stack.Add(ToValue(obj));
		}

		public void PushObject(object obj)
		{
			m_stack.Add(ToValue(obj));
		}

		/// <summary>
		/// Logs and clears what a caller left on the stack.
		/// </summary>
		public void CheckTop()
		{
			if (m_stack.Count != 0)
			{
				UnityEngine.Debug.LogWarning(string.Format("{0} values left over on the Lua stack", m_stack.Count));
				m_stack.Clear();
			}
		}

		public void Dispose()
		{
			m_stack.Clear();
			m_required.Clear();
		}

		internal void PushValue(DynValue v)
		{
			m_stack.Add(v);
		}

		/// <summary>
		/// A C# value as a Lua value: null is nil, tables stay tables, and other objects are passed
		/// by reference (their type is registered with MoonSharp on first use).
		/// </summary>
		internal DynValue ToValue(object obj)
		{
			if (obj == null)
			{
				return DynValue.Nil;
			}
			LuaBaseRef r = obj as LuaBaseRef;
			if (r != null)
			{
				return r is LuaTable ? DynValue.NewTable(((LuaTable)r).Table) : DynValue.Nil;
			}
			if (obj is string || obj is bool || obj is double || obj is float || obj is int || obj is long || obj is uint || obj is short || obj is ushort || obj is byte)
			{
				return DynValue.FromObject(m_script, obj);
			}
			if (!UserData.IsTypeRegistered(obj.GetType()))
			{
				UserData.RegisterType(obj.GetType());
			}
			return UserData.Create(obj);
		}

		internal void Invoke(DynValue function, DynValue[] args)
		{
			try
			{
				m_script.Call(function, args);
			}
			catch (InterpreterException e)
			{
				throw new LuaException(e.DecoratedMessage ?? e.Message);
			}
		}

		DynValue Get(int stackPos)
		{
			int index = stackPos < 0 ? m_stack.Count + stackPos : stackPos - 1;
			if (index < 0 || index >= m_stack.Count)
			{
				throw new LuaException(string.Format("no value at Lua stack position {0}", stackPos));
			}
			return m_stack[index];
		}

		string FindFile(string fileName)
		{
			foreach (string dir in m_searchPaths)
			{
				string path = Path.Combine(dir, fileName);
				if (File.Exists(path))
				{
					return path;
				}
			}
			return File.Exists(fileName) ? fileName : null;
		}
	}
}
