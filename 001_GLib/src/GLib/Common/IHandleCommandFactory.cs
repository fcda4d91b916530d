/*
 * Factory with one method per command kind. Each method takes that kind's data struct and returns
 * it as an IHandleCommand. The result can then be put into a command manager queue with
 * appendCommandTail or insertCommandFront.
 */
using game.schemes;

namespace GLib.Common
{
    public interface IHandleCommandFactory
    {
        IHandleCommand CreateCommand_Close(SHandleCommand_Close data);

        IHandleCommand CreateCommand_VisitMast(SHandleCommand_VisitMast data);

        IHandleCommand CreateCommand_Seek(SHandleCommand_Seek data);

        IHandleCommand CreateCommand_WaitTime(SHandleCommand_WaitTime data);

        IHandleCommand CreateCommand_EntityDead(SHandleCommand_EntityDead data);

        /// <summary>
        /// The turn command is built from SHandleCommand_RotateAngle, not from a struct named after
        /// the method.
        /// </summary>
        IHandleCommand CreateCommand_EntityTurn(SHandleCommand_RotateAngle data);

        /// <summary>
        /// From here most methods name the argument param instead of data; each still takes a
        /// single struct.
        /// </summary>
        IHandleCommand CreateCommand_EntityJump(SHandleCommand_EntityJump param);

        IHandleCommand CreateCommand_EntityZoom(SHandleCommand_EntityZoom param);

        IHandleCommand CreateCommand_SetColor(SHandleCommand_SetColor param);

        IHandleCommand CreateCommand_PlayAnimated(SHandleCommand_PlayAnimated param);

        IHandleCommand CreateCommand_EntityShow(SHandleCommand_EntityShow param);

        IHandleCommand CreateCommand_EntityDeformed(SHandleCommand_EntityDeformed param);

        IHandleCommand CreateCommand_ShowManualController(SHandleCommand_ShowManualController param);

        /// <summary>
        /// The skill command is built from SHandleCommand_UseSkill, not from a struct named after
        /// the method.
        /// </summary>
        IHandleCommand CreateCommand_EntityUseSkill(SHandleCommand_UseSkill data);

        IHandleCommand CreateCommand_Script(SHandleCommand_Script data);

        IHandleCommand CreateCommand_EntityDrivingTo(SHandleCommand_EntityDrivingTo param);

        IHandleCommand CreateCommand_ShowVoiceController(SHandleCommand_ShowVoiceController param);

        /// <summary>
        /// Camera follow, flooding, LED text, sound, timeline and UI camera commands each have a
        /// matching struct as well.
        /// </summary>
        IHandleCommand CreateCommand_SetCameraFollow(SHandleCommand_SetCameraFollow param);

        IHandleCommand CreateCommand_WaterFlooding(SHandleCommand_WaterFlooding param);

        IHandleCommand CreateCommand_ShowTextInLED(SHandleCommand_ShowTextInLED param);

        IHandleCommand CreateCommand_PlaySound(SHandleCommand_PlaySound param);

        IHandleCommand CreateCommand_SetTimeline(SHandleCommand_SetTimeline param);

        IHandleCommand CreateCommand_SetUICameraShow(SHandleCommand_SetUICameraShow param);

        /// <summary>
        /// 施工指导，UI相关引导流程
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        IHandleCommand CreateCommand_UIGuide(SHandleCommand_UIGuide param);
    }
}
