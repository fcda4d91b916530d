namespace SimpleJSON {
    #region Static Json类
    /**
     * 提供静态解析json字符串的接口
     */
    public static class JSON
    {
		/// <summary>
		/// Static entry point; all parsing is done by JSONNode.Parse.
		/// </summary>
		public static JSONNode Parse(string aJSON)
        {
			return JSONNode.Parse(aJSON);
		}
    }
    #endregion
} // End of JSONClasses Namespace
