/*
 * Immutable event data that carries a frequency and a maximum frequency. Both are set once in the
 * constructor and read through get-only properties.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualC;
using Ixvotix;
using Ixvotix.SignalLab;
using Ixvotix.SignalLab.Native;
using Vcl;


namespace Ixvotix.SignalLab
{
	public class FrequencyEventArgs : EventArgs
	{
		public double Frequency
		{
			get
			{
				return  _m_Frequency;
			}
		}
			
		public double MaxFrequency
		{
			get
			{
				return  _m_MaxFrequency;
			}
		}					
		/// <summary>
		/// Values are stored unchecked, so a frequency above the maximum is not rejected.
		/// </summary>
		public FrequencyEventArgs( double _a_Frequency, double _a_MaxFrequency )
		{
			_m_Frequency = _a_Frequency;
			_m_MaxFrequency = _a_MaxFrequency;
		}
		
		double _m_Frequency;
		double _m_MaxFrequency;
	}
}
