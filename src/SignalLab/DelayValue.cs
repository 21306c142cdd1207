using System;
using System.ComponentModel;
using Vcl;
using Vcl.Native;

namespace Ixvotix.SignalLab
{
	/// <summary>
	/// The delay of a DelayLine: Samples, or Time in seconds at the sample rate of the incoming
	/// buffers when UseTime is set. Bound to the native TSLDelayValue the DelayLine holds.
	/// </summary>
	[ToolboxItem(false)]
	[Description("The delay in samples or time.")]
	public class DelayValue : VclProperty
	{
		private class __T_VCL_TMP_STORAGE__
		{
			public VclTmpStorage<uint>	Samples;
			public VclTmpStorage<double>	Time;
			public VclTmpStorage<bool>	UseTime;
		}

		/// <summary>
		/// When this is null, the settings are read and written on the native object directly.
		/// </summary>
		__T_VCL_TMP_STORAGE__	__VCL_TMP_Storage__ = null;

		public DelayValue( IVclContainer AOwner, string AName ) : base( AOwner, AName )
		{
		}

		/// <summary>
		/// Takes over the settings of AOther (the value assigned to DelayLine.DelayValue).
		/// </summary>
		public DelayValue( IVclContainer AOwner, string AName, DelayValue AOther ) : base( AOwner, AName, AOther )
		{
			if( AOther != null )
			{
				Samples = AOther.Samples;
				Time = AOther.Time;
				UseTime = AOther.UseTime;
			}
		}

		public override bool Get_Has_Storage()
		{
			return __VCL_TMP_Storage__ != null;
		}

		public override void VCL_PopulateStorage(bool InvalidateHandle)
		{
			if( __VCL_TMP_Storage__ == null )
			{
				__T_VCL_TMP_STORAGE__ TempStorage = new __T_VCL_TMP_STORAGE__();
				if( Get_Own_Handle() != 0 )
				{
					TempStorage.Samples.Set( Samples );
					TempStorage.Time.Set( Time );
					TempStorage.UseTime.Set( UseTime );
				}

				__VCL_TMP_Storage__ = TempStorage;
			}

			base.VCL_PopulateStorage( InvalidateHandle );
		}

		public override void VCL_PopulateFromStorage()
		{
			if( ( Get_Own_Handle() != 0 ) && ( __VCL_TMP_Storage__ != null ) )
			{
				// Storage is detached first, so the setters write to the native object.
				__T_VCL_TMP_STORAGE__ TempStorageRef = __VCL_TMP_Storage__;
				__VCL_TMP_Storage__ = null;
				if( TempStorageRef.Samples.IsAssigned() )
					Samples = TempStorageRef.Samples.Get();
				if( TempStorageRef.Time.IsAssigned() )
					Time = TempStorageRef.Time.Get();
				if( TempStorageRef.UseTime.IsAssigned() )
					UseTime = TempStorageRef.UseTime.Get();
			}

			base.VCL_PopulateFromStorage();
		}

		public override void VCL_DestroyIntStorage()
		{
			__VCL_TMP_Storage__ = null;
			base.VCL_DestroyIntStorage();
		}

		[DefaultValue(typeof(uint), "0")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Description("The delay in samples, used while UseTime is false.")]
		public uint Samples
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Samples.Get();

				if( Get_Own_Handle() != 0 )
					return Access.VCL_GetCardinalProperty( Get_Own_Handle(), "Samples" );

				return 0;
			}
			set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Samples.Set( value );
				else
					Access.VCL_SetCardinalProperty( Get_Own_Handle(), "Samples", value );
			}
		}

		[DefaultValue(0.0)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Description("The delay in seconds at the sample rate of the data, used while UseTime is true.")]
		public double Time
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.Time.Get();

				if( Get_Own_Handle() != 0 )
					return Access.VCL_GetDoubleProperty( Get_Own_Handle(), "Time" );

				return 0.0;
			}
			set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.Time.Set( value );
				else
					Access.VCL_SetDoubleProperty( Get_Own_Handle(), "Time", value );
			}
		}

		[DefaultValue(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		[Description("Delays by Time instead of Samples.")]
		public bool UseTime
		{
			get
			{
				if( __VCL_TMP_Storage__ != null )
					return __VCL_TMP_Storage__.UseTime.Get();

				if( Get_Own_Handle() != 0 )
					return ( Access.VCL_GetIntegerProperty( Get_Own_Handle(), "UseTime" ) != 0 );

				return false;
			}
			set
			{
				if( Get_Own_Handle() == 0 && __VCL_TMP_Storage__ == null )
					__VCL_TMP_Storage__ = new __T_VCL_TMP_STORAGE__();

				if( __VCL_TMP_Storage__ != null )
					__VCL_TMP_Storage__.UseTime.Set( value );
				else
					Access.VCL_SetIntegerProperty( Get_Own_Handle(), "UseTime", value ? 1 : 0 );
			}
		}
	}
}
