/*
 * Each access of GetInstance builds a new Android media controller.
 */
using UnityEngine;

	public  class AGMediaPlayerFactory
	{

		public static AGMediaController GetInstance {
			get {
				return new  AGAndroidMediaPlayer();
			}
		}
	
	}
