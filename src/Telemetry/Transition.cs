/*
 * Holds naming, configuration and progress data for one transition and gives subclasses empty
 * virtual hooks to override. All the Is* queries, the bool Set* methods and IsActive read or write
 * one shared bool. All the protected float getters and setters, including Progress, read or write
 * one shared float, and every float setter raises ValueChanged. The Setup-style methods overwrite
 * the whole configuration at once, while the Tag-style methods overwrite only the name, details
 * and options.
 */
using Telemetry;
using OPS.Obfuscator.Attribute;
using UnityEngine;
using System;

namespace Telemetry
{
	[NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	public class Transition
	{
		public string Name;

		/// <summary>
		/// Only the Setup-style methods write Label2. The Tag-style methods leave it alone and
		/// write Details instead.
		/// </summary>
		public string Label2;

		public string Details;

		protected int MaxIterations = 100000;

		protected string DefaultLabel = b.AdText.TjyYpDaW();

		/// <summary>
		/// Backing value for Progress. Each Get* float method returns it and each protected float
		/// Set* method writes it, so they are all views of one number.
		/// </summary>
		private float progressValue;

		protected long StartTime;

		protected long EndTime;

		/// <summary>
		/// Every bool query reads this one flag. For example, after SetPaused(true), IsRunning(),
		/// IsFinished() and IsActive all return true.
		/// </summary>
		private bool state;

		protected LoadMode Mode;

		protected Target Source;

		protected Callback Handler;

		protected ProgressChanged ValueChanged;

		protected CompletionHandler Completed;

		protected Options Settings;

		protected float Progress
		{
			get
			{
				return progressValue;
			}
			set
			{
				progressValue = value;
				// The value is stored before the callback runs, so a handler that reads Progress
				// or GetRatio sees the new number. The callback fires even when the value did not
				// change, and a null ValueChanged is simply skipped.
				if (ValueChanged != null)
				{
					ValueChanged(value);
				}
			}
		}

		public bool IsActive
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		/// <summary>
		/// Every parameter is written even when left at its default. Calling Setup("a", "b") later
		/// therefore clears any previously set Source, Handler, ValueChanged and Completed and
		/// resets Mode to LoadMode.Start. Configure, Apply, Initialize, Populate, Assign, Prepare
		/// and Bind behave identically.
		/// </summary>
		public virtual void Setup(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		public virtual void Configure(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		public bool IsFinished()
		{
			return state;
		}

		/// <summary>
		/// An omitted Settings is replaced with null. Label2, Mode and the callbacks are not
		/// touched.
		/// </summary>
		public virtual void Tag(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		/// <summary>
		/// Empty in this class, so a base call from an override does nothing.
		/// </summary>
		public virtual void Resume()
		{
		}

		public bool IsPaused()
		{
			return state;
		}

		public void SetVisible(bool value)
		{
			state = value;
		}

		public bool IsReady()
		{
			return state;
		}

		/// <summary>
		/// Like the other empty virtual hooks, Tick changes neither the flag nor the progress
		/// value, so nothing here advances Progress by itself. An override must call SetProgress or
		/// assign Progress.
		/// </summary>
		public virtual void Tick()
		{
		}

		public bool IsReversed()
		{
			return state;
		}

		public virtual void Annotate(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		protected float GetProgress()
		{
			return progressValue;
		}

		/// <summary>
		/// SetSpeed, SetDelay, SetWeight and SetProgress are interchangeable despite their names.
		/// For example, SetSpeed(2f) then GetRatio() returns 2, and ValueChanged receives 2.
		/// </summary>
		protected void SetSpeed(float value)
		{
			progressValue = value;
			if (ValueChanged != null)
			{
				ValueChanged(value);
			}
		}

		public virtual void Reset()
		{
		}

		public bool IsVisible()
		{
			return state;
		}

		public virtual void Caption(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		protected float GetSpeed()
		{
			return progressValue;
		}

		public virtual void Restart()
		{
		}

		protected float GetWeight()
		{
			return progressValue;
		}

		public bool IsLocked()
		{
			return state;
		}

		protected float GetLevel()
		{
			return progressValue;
		}

		protected void SetDelay(float value)
		{
			progressValue = value;
			if (ValueChanged != null)
			{
				ValueChanged(value);
			}
		}

		public virtual void Apply(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		public virtual void Initialize(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		public void SetLooping(bool value)
		{
			state = value;
		}

		public void SetEnabled(bool value)
		{
			state = value;
		}

		public bool IsRunning()
		{
			return state;
		}

		public virtual void Rewind()
		{
		}

		public bool IsSelected()
		{
			return state;
		}

		public virtual void Mark(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		public void SetFinished(bool value)
		{
			state = value;
		}

		public virtual void Describe(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		public virtual void Refresh()
		{
		}

		public bool IsDirty()
		{
			return state;
		}

		public void SetHighlighted(bool value)
		{
			state = value;
		}

		public void SetReversed(bool value)
		{
			state = value;
		}

		public void SetRunning(bool value)
		{
			state = value;
		}

		public virtual void Label(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		public virtual void Populate(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		/// <summary>
		/// The value is not clamped, so numbers outside 0 to 1, or NaN, are stored and passed to
		/// ValueChanged unchanged.
		/// </summary>
		protected void SetProgress(float value)
		{
			progressValue = value;
			if (ValueChanged != null)
			{
				ValueChanged(value);
			}
		}

		public virtual void Flush2()
		{
		}

		public virtual void Finish()
		{
		}

		public bool IsTracking()
		{
			return state;
		}

		public virtual void Pause()
		{
		}

		public bool IsEnabled()
		{
			return state;
		}

		public virtual void Begin()
		{
		}

		/// <summary>
		/// Unlike the other naming methods, this one keeps Details as it was and replaces only Name
		/// and Settings.
		/// </summary>
		public virtual void Title(string name, Options settings = null)
		{
			Name = name;
			Settings = settings;
		}

		public virtual void Assign(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		public bool IsHighlighted()
		{
			return state;
		}

		public bool IsLooping()
		{
			return state;
		}

		public void SetMuted(bool value)
		{
			state = value;
		}

		public void SetLocked(bool value)
		{
			state = value;
		}

		public void SetSelected(bool value)
		{
			state = value;
		}

		public bool IsMuted()
		{
			return state;
		}

		public void SetReady(bool value)
		{
			state = value;
		}

		public void SetBlocked(bool value)
		{
			state = value;
		}

		public virtual void Brand(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		public void SetPaused(bool value)
		{
			state = value;
		}

		public virtual void Name2(string name, string details, Options settings = null)
		{
			Name = name;
			Details = details;
			Settings = settings;
		}

		public virtual void Prepare(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		public virtual void Bind(string name, string label, LoadMode mode = LoadMode.Start, Target source = null, Callback handler = null, ProgressChanged valueChanged = null, CompletionHandler completed = null)
		{
			Name = name;
			Label2 = label;
			Mode = mode;
			Source = source;
			Handler = handler;
			ValueChanged = valueChanged;
			Completed = completed;
		}

		protected float GetDelay()
		{
			return progressValue;
		}

		protected void SetWeight(float value)
		{
			progressValue = value;
			if (ValueChanged != null)
			{
				ValueChanged(value);
			}
		}

		protected float GetScale()
		{
			return progressValue;
		}

		/// <summary>
		/// Empty like the other lifecycle hooks, so calling Halt, Complete or Skip neither clears
		/// the shared flag nor invokes Completed.
		/// </summary>
		public virtual void Halt()
		{
		}

		public virtual void Complete()
		{
		}

		public virtual void Skip()
		{
		}

		public bool IsBlocked()
		{
			return state;
		}

		/// <summary>
		/// Returns the same stored value as GetProgress. The base class never derives a ratio from
		/// StartTime or EndTime.
		/// </summary>
		protected float GetRatio()
		{
			return progressValue;
		}
	}
}
