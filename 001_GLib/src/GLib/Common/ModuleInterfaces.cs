using game.schemes;

namespace GLib.Common
{
    /// <summary>
    /// Modules CGame creates and registers by these interfaces; nothing beyond IModule is called
    /// through them.
    /// </summary>
    public interface IUILoader : IModule
    {
    }

    public interface IExecuteModelClient : IModule
    {
    }

    public interface ISceneInfoClient : IModule
    {
    }

    public interface IVoiceControl : IModule
    {
    }

    public interface ITaskClient : IModule
    {
    }

    public interface IMast : IEntity
    {
    }

    /// <summary>
    /// Buff rows by id and level, as ISchemeEffect gives effect rows.
    /// </summary>
    public interface ISchemeBuff
    {
        Buff.Types.Item GetBuffSchemeInfo(uint dwBuffID, uint dwLevel = 1);
    }

    /// <summary>
    /// The update engine that Api holds; GHelp reaches it through GetUpdateEngine.
    /// </summary>
    public interface IUpdateEngine
    {
        IEventEngine GetEventEngine();

        void SetCheckConfirmFlag();

        void StopBlockDownload();
    }
}
