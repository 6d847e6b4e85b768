/*
 * Keeps music, effect and voice on/off state as three flags, all on by default; the constructor
 * calls Reset, which sets all three back to on.
 */
using UnityEngine;

namespace BrateRel.vt.root
{
	public class LocalSettingModel : ILocalSettingModel
	{
		private bool _isBgmOn = true;
		private bool _isSeOn = true;	
		private bool _isVoiceOn = true;

		public LocalSettingModel ()
		{
			Reset();
		}
		
		public void Reset()
		{
			_isBgmOn = true;
			_isSeOn = true;
			_isVoiceOn = true;
		}
		
		public bool isBgmOn { 
			get {
				return _isBgmOn;
			}
			set {
				_isBgmOn = value;
			}
		}

		public bool isSeOn { 
			get {
				return _isSeOn;
			}
			set {
				_isSeOn = value;
			}
		}

		public bool isVoiceOn { 
			get {
				return _isVoiceOn;
			}
			set {
				_isVoiceOn = value;
			}
		}
	}

}
