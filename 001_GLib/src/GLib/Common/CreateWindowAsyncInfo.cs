/*
 * Window-creation commands, all deriving from cmd_AsyncBase. Most declare no fields, so only the
 * class type tells one request from another. A few carry a single value: a text id for the
 * introduce window, a ToolInfo for cmd_XiangQingWindow, an id for cmd_JieShaoWindow and the
 * question window, and a step number for the tool window.
 */
namespace GLib.Common
{
    public class cmd_MainWindow : cmd_AsyncBase
    {

    }

    public class cmd_IntroduceWindow : cmd_AsyncBase
    {
        public int textID;
    }

    public class cmd_MakingWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_TranslateWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_NPCDialogueWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_XiangQingWindow : cmd_AsyncBase
    {
        public ToolInfo info;
    }

    public class cmd_JieShaoWindow : cmd_AsyncBase
    {
        public int id;
    }

    public class cmd_ToolWindow : cmd_AsyncBase
    {
        public int step;
    }

    public class cmd_QuestionWindow : cmd_AsyncBase
    {
        public int id;
    }

    public class cmd_LogoWindow : cmd_AsyncBase
    {
       
    }

    public class cmd_BlackScreenWindow : cmd_AsyncBase
    {
    }

    public class cmd_SettingsWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_HelpWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_ShowcaseWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_ScoresWindow : cmd_AsyncBase
    {
        
    }

    public class cmd_BookWindow : cmd_AsyncBase
    {
        
    }
}
