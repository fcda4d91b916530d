-- The program's main script (sample): CToLa loads it as "Common.MainLa" once the UI manager exists.
-- It holds the tables that the Lua-driven windows and widgets call into (LaWindow: LaUIManager,
-- LaWidget: LaWidgetManager); the sample has no Lua window, so they are empty.
LaUIManager = {}
LaWidgetManager = {}
print("MainLa: main script loaded")
