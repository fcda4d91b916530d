/*
 * Keeps a two-state machine, Idle and Check, that FixedUpdate polls every physics step. OnEnter
 * registers the module for module events, moves to Check and resets the flag that CanEnterSelState
 * reports. OnExit unregisters, returns to Idle and fires EVENT_PRODUCT_GAME_EXIT. The enter, exit
 * and update branches of both states are empty.
 */
using System;
using GLib;
using GLib.Common;
using GLib.Scripts;
namespace GLib.Client
{
	public class CProductModule : IProductModule, IEventExecuteSink
	{
        enum ProductModuleState
        {
            Idle = 0,
            Check,
        }
        ProductModuleState m_state = ProductModuleState.Idle;
        
        bool m_bCanEnterSelState = false;
        
		public string ModuleName { get; set; }
		public EMModuleLoadState ModuleLoadState { get; set; }
		public float Progress { get; set; }
       
		public bool Create()
		{
			IEventEngine eventEngine =GHelp.GetEventEngine();
			
			return true;
		}
		
		
		
		public void Release()
		{
			IEventEngine eventEngine =GHelp.GetEventEngine();
		}
		
		public void Update()
		{
			
		}
		public void FixedUpdate()
		{
			OnGameStateUpdate();
		}
		
		public void LateUpdate()
		{
			
		}
		
		public void OnExecute(ushort wEventID, byte bSrcType, uint dwSrcID, object pContext)
		{
			
		}
		
		
		
		/// <summary>
		/// Runs the old state's exit hook, assigns, then runs the new state's enter hook; there is
		/// no same-state check, so setting the current state runs both hooks again.
		/// </summary>
		void SetState(ProductModuleState newState)
		{
			ProductModuleState oldState = m_state;
			OnStateExit(oldState, newState);
			m_state = newState;
			OnStateEnter(newState, oldState);
		}
		void OnStateEnter(ProductModuleState state, ProductModuleState oldState)
		{
			switch(state)
            {
                case ProductModuleState.Idle:
                    break;
                case ProductModuleState.Check:
                   break;
			}
		}
		void OnGameStateUpdate()
		{
			switch(m_state)
            {
                case ProductModuleState.Idle:
                    break;
                    
                case ProductModuleState.Check:
						break;
			}
		}
		void OnStateExit(ProductModuleState state, ProductModuleState oldState)
		{
			switch(oldState)
            {
                case ProductModuleState.Idle:
                    break;
                case ProductModuleState.Check:
					break;

			}
		}
		
		/// <summary>
		/// Undoes OnEnter in reverse: unregister, return to Idle, then fire the exit event
		/// immediately.
		/// </summary>
		public void OnExit(GameState nState, GameState nNewState)
		{
			GlobalGame.Instance.UnRegisterModuleEvent(this);
            
			SetState(ProductModuleState.Idle);
			
			GlobalGame.Instance.EventEngine.FireExecute(EVENTID.EVENT_PRODUCT_GAME_EXIT, EventEngine.ENGINE_EXECUTE_IMMEDIATE_SENDER, 0, null);
		}
		
		public void OnEnter(GameState nState, GameState nOldState)
        {
			GlobalGame.Instance.RegisterModuleEvent(this, 2);
			
            SetState(ProductModuleState.Check);
			
			// Reset after the state change, so the flag reads false from the first update in
			// Check.
			m_bCanEnterSelState = false;
		}
		/// <summary>
		/// Reports the flag that OnEnter resets to false.
		/// </summary>
		public bool CanEnterSelState()
		{
			return m_bCanEnterSelState;
		}
		
	}
}
