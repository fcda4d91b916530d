/*
 * Turns each handle-command data record into the command object that carries it out. Each method
 * takes one record type and returns a new instance of the matching command, keeping no state of
 * its own. Callers therefore depend only on IHandleCommand and this factory, not on the concrete
 * command classes. Most method names match their command class, but a few pair up differently,
 * such as turn data creating HandleCommandEntityTurn from a rotate-angle record and skill-use data
 * creating HandleCommandAttack.
 */
using UnityEngine;

namespace GLib.Common
{
    /// <summary>
    /// Holds no fields, so a single factory can serve every caller, and each call returns a
    /// separate command object.
    /// </summary>
    public class CHandleCommandFactory : IHandleCommandFactory
    {
        public IHandleCommand CreateCommand_Close(SHandleCommand_Close data)
        {
            return new CHandleCommandClose(data);
        }

        public IHandleCommand CreateCommand_WaitTime(SHandleCommand_WaitTime data)
        {
            return new CHandleCommandWaitTime(data);
        }

        public IHandleCommand CreateCommand_EntityDead(SHandleCommand_EntityDead data)
        {
            return new CHandleCommandEntityDead(data);
        }

        public IHandleCommand CreateCommand_VisitMast(SHandleCommand_VisitMast data)
        {
            return null;
        }

        public IHandleCommand CreateCommand_Seek(SHandleCommand_Seek data)
        {
            return null;
        }

        /// <summary>
        /// The turn command is built from SHandleCommand_RotateAngle rather than from a record
        /// named after turning.
        /// </summary>
        public IHandleCommand CreateCommand_EntityTurn(SHandleCommand_RotateAngle data)
        {
            return new HandleCommandEntityTurn(data);
        }

        public IHandleCommand CreateCommand_EntityJump(SHandleCommand_EntityJump param)
        {
            return new HandleCommandEntityJump(param);
        }

        public IHandleCommand CreateCommand_EntityZoom(SHandleCommand_EntityZoom param)
        {
            return new HandleCommandEntityZoom(param);
        }

        public IHandleCommand CreateCommand_SetColor(SHandleCommand_SetColor param)
        {
            return new HandleCommandSetColor(param);
        }

        public IHandleCommand CreateCommand_PlayAnimated(SHandleCommand_PlayAnimated param)
        {
            return new HandleCommandPlayAnimated(param);
        }

        public IHandleCommand CreateCommand_EntityShow(SHandleCommand_EntityShow param)
        {
            return new HandleCommandEntityShow(param);
        }

        public IHandleCommand CreateCommand_EntityDeformed(SHandleCommand_EntityDeformed param)
        {
            return new HandleCommandEntityDeformed(param);
        }

        public IHandleCommand CreateCommand_ShowManualController(SHandleCommand_ShowManualController param)
        {
            return new HandleCommandShowManualController(param);
        }

        /// <summary>
        /// Skill-use data maps to HandleCommandAttack. Its run waits up to 20 seconds for the
        /// attacker to exist and finish creation, issues the skill, then reports true once the
        /// skill has succeeded and returned to normal state.
        /// </summary>
        public IHandleCommand CreateCommand_EntityUseSkill(SHandleCommand_UseSkill param)
        {
            return new HandleCommandAttack(param);
        }

        public IHandleCommand CreateCommand_Script(SHandleCommand_Script param)
        {
            return new HandleCommandScript(param);
        }

        public IHandleCommand CreateCommand_EntityDrivingTo(SHandleCommand_EntityDrivingTo param)
        {
            return new HandleCommandEntityDrivingTo(param);
        }

        /// <summary>
        /// The voice-controller command fires its newbie voice event on the first run and returns
        /// true at once.
        /// </summary>
        public IHandleCommand CreateCommand_ShowVoiceController(SHandleCommand_ShowVoiceController param)
        {
            return new HandleCommandShowVoiceController(param);
        }

        /// <summary>
        /// The camera-follow command waits up to 2 seconds for the entity and its view before
        /// sending its command once.
        /// </summary>
        public IHandleCommand CreateCommand_SetCameraFollow(SHandleCommand_SetCameraFollow param)
        {
            return new HandleCommandSetCameraFollow(param);
        }

        /// <summary>
        /// Water flooding follows the same 2-second wait for the entity and its view before it
        /// sends the flooding flag.
        /// </summary>
        public IHandleCommand CreateCommand_WaterFlooding(SHandleCommand_WaterFlooding param)
        {
            return new HandleCommandWaterFlooding(param);
        }

        public IHandleCommand CreateCommand_ShowTextInLED(SHandleCommand_ShowTextInLED param)
        {
            return new HandleCommandShowTextInLED(param);
        }

        public IHandleCommand CreateCommand_PlaySound(SHandleCommand_PlaySound param)
        {
            return new HandleCommandPlaySound(param);
        }

        public IHandleCommand CreateCommand_SetTimeline(SHandleCommand_SetTimeline param)
        {
            return new HandleCommandSetTimeline(param);
        }

        public IHandleCommand CreateCommand_SetUICameraShow(SHandleCommand_SetUICameraShow param)
        {
            return new HandleCommandSetUICameraShow(param);
        }

        public IHandleCommand CreateCommand_UIGuide(SHandleCommand_UIGuide param)
        {
            return new HandleCommandUIGuide(param);
        }

        public IHandleCommand CreateCommand_LuaCommonEx(SHandleCommand_LuaCommonEx param)
        {
            return new HandleCommandLuaCommonEx(param);
        }
    }

}
