-- The program's main script (sample): CToLua loads it as "Common.MainLua" once the UI manager exists.
-- It holds the tables that the Lua-driven windows and widgets call into (LuaWindow: LuaUIManager,
-- LuaWidget: LuaWidgetManager); the sample has no Lua window, so they are empty.
LuaUIManager = {}
LuaWidgetManager = {}
print("MainLua: main script loaded")
