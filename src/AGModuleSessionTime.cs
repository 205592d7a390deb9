/*
 * Times each stay in a module and saves it through AGGameState.saveSessionTime; entering a module
 * first closes any open one, and the enum overloads resolve names through AGModuleNameForCore.
 */
using System;
using UnityEngine;

public class AGModuleSessionTime {

	/// <summary>
	/// -1 marks that no visit has started yet.
	/// </summary>
	private static float CurrentModuleStartTime = -1.0F;
	public static string CurrentModuleName;
	private static string CurrentModuleMode;
	public static string AUTO_MODE = "auto";
	public static string MANUAL_MODE = "manual";
	public static string HOMESCREEN_NAME = "HomeScreen";
	
	public static void ModuleEntered(string _name, string _mode)
	{
		if (CurrentModuleName != null && !CurrentModuleName.Equals(string.Empty))
		{
			// The stored name is kept here, and only _mode is appended to the old mode.
			ModuleExited(_name, _mode);
		}
		CurrentModuleStartTime = Time.time;
		CurrentModuleName = _name;
		CurrentModuleMode = _mode;
	}
	
	public static void ModuleExited(string _name, string _mode)
	{
		// An unknown index yields string.Empty, so no time is saved for it.
		if (CurrentModuleName == null || CurrentModuleName.Equals(string.Empty) || CurrentModuleStartTime == -1.0F ||
			CurrentModuleMode == null || CurrentModuleMode.Equals(string.Empty) )
			return;
		
		double calcTime = Time.time - CurrentModuleStartTime;
		// Entering in auto at 12.5 s and leaving in manual at 40.0 s saves 27.5 s with mode
		// "auto_manual".
		CurrentModuleMode += '_' + _mode;
		//save with old mode and module names
		AGGameState.saveSessionTime(CurrentModuleName, calcTime, CurrentModuleMode);
		//reset
		CurrentModuleName = null;
		calcTime = -1.0;
		CurrentModuleMode = null;
	}
	
	public static void ModuleEntered( AGGameIndex _gameIndex, string _mode)
	{
		string moduleName = AGModuleNameForCore.ModuleName(_gameIndex);
		ModuleEntered(moduleName,_mode);
	}
	
	public static void ModuleExited( AGGameIndex _gameIndex, string _mode)
	{
		string moduleName = AGModuleNameForCore.ModuleName(_gameIndex);
		ModuleExited(moduleName,_mode);
	}
	
	public static void ModuleEntered( AGBookIndex _bookIndex, string _mode)
	{
		string moduleName;
		moduleName = AGModuleNameForCore.ModuleName(_bookIndex);
		ModuleEntered(moduleName, _mode);
	}
	
	public static void ModuleExited( AGBookIndex _bookIndex, string _mode)
	{
		string moduleName;
		moduleName = AGModuleNameForCore.ModuleName(_bookIndex);
		ModuleExited(moduleName, _mode);
	}
}
