/*
 * Config module. IsLoadFinish checks whether config loading is done for a game state, with
 * fLastCheckTime defaulting to 1. Each getter returns the center for one config table.
 */
using UnityEngine;


namespace GLib.Common
{
    public interface ISchemeCenter : IModule
    {
        bool IsLoadFinish(GameState nState, float fLastCheckTime = 1);
        IMapInfoCenter GetMapInfo();
        ISchemeEntity GetEntityInfo();
        IMonsterCenter GetMonsterInfo();
        IIconCenter GetIconInfo();
        ISchemeEffect GetSchemeEffect();
        IInstallExerciseCenter GetInstallExercise();
        IIntroConfigCenter GetIntroConfig();
        ILanguage GetLanguage();
        ITool GetTool();
        IProcessIntrod GetProcessIntrod();
        IUIText GetUIText();
        ITaskInfo GetTaskInfo();
        ICameraTransformCenter GetCameraTransformCenter();
        IQuestion GetQuestion();
        IOption GetOption();
        IAssistantNpcCenter GetAssistantNpcCenter();
    }

}
