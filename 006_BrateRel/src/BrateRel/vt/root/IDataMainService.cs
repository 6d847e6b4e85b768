/*
 * Declares table requests by name: register a user by integer login type, read a table, or write
 * one with string key/value pairs. None of them returns a value.
 */
using System.Collections.Generic;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace BrateRel.vt.root
{
	public interface IDataMainService
	{
		IEventDispatcher dispatcher {get;set;}

		void OnUserRegist(int loginType);
		
		void OnGetTableValues(string tableName);
		
		void OnSetTableValues(string tableName, KeyValuePair<string, string> [] parameters);
	}
}
