// Stand-in for HOTween's TweenParms: the properties to tween, the ease and the OnComplete callback.
using System.Collections.Generic;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
	public class TweenParms
	{
		internal struct PropData
		{
			public string name;
			public object endValue;
			public bool isRelative;
		}

		internal List<PropData> props = new List<PropData>();
		/// <summary>
		/// A tween given no Ease runs linearly in this stub, unlike HOTween, whose default ease is
		/// EaseOutQuad.
		/// </summary>
		internal EaseType easeType = EaseType.Linear;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string propName, object endVal) { return Prop(propName, endVal, false); }

		public TweenParms Prop(string propName, object endVal, bool isRelative)
		{
			props.Add(new PropData { name = propName, endValue = endVal, isRelative = isRelative });
			return this;
		}

		public TweenParms Ease(EaseType easeType) { this.easeType = easeType; return this; }

		public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
	}
}
