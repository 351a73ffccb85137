/*
 * Holds one string and raises PropertyChanged for Text when it is set to a different value, or on
 * demand, so bound views refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace YatzyNote.Common
{
    public class Language : INotifyPropertyChanged
    {	
	private string _text;

	public event PropertyChangedEventHandler PropertyChanged;

	private void OnPropertyChanged([CallerMemberNameAttribute] string propertyText = null)
	{
	    if (PropertyChanged != null)
	    {
		PropertyChanged(this, new PropertyChangedEventArgs(propertyText));
	    }
	}

	public string Text
	{
	    get { return _text; }
	    set
	    {
		// An ordinal match skips the event, so setting "Bonus" over "Bonus" raises nothing.
		if (string.Equals (value, _text, StringComparison.Ordinal)) {
		    return;
		}
		_text = value;
		OnPropertyChanged ();
	    }
	}

	
	/// <summary>
	/// Raises the event without changing _text, making bindings re-read Text even when the setter
	/// would skip it.
	/// </summary>
	public void TriggerPropertyChange() { OnPropertyChanged("Text"); }
	
    }
}
