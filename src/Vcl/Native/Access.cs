using System;
using System.Collections.Generic;
using System.Reflection;

namespace Vcl.Native
{
    /// <summary>
    /// The handle table of the native objects (0 is no object) and the access to their settings
    /// by name. Booleans travel as 0/1 and enums as their integer value.
    /// </summary>
    public static class Access
    {
        static readonly Dictionary<int, object> fObjects = new Dictionary<int, object>();
        static int fLastHandle;

        public static int Register( object AObject )
        {
            lock( fObjects )
            {
                fObjects[ ++fLastHandle ] = AObject;
                return fLastHandle;
            }
        }

        public static void Unregister( int AHandle )
        {
            lock( fObjects )
                fObjects.Remove( AHandle );
        }

        /// <summary>
        /// The object behind a handle, or null for 0 and for a handle that is gone.
        /// </summary>
        public static T Find<T>( int AHandle ) where T : class
        {
            object AObject;
            lock( fObjects )
                fObjects.TryGetValue( AHandle, out AObject );

            return AObject as T;
        }

        /// <summary>
        /// The handle of the native child object held under a property name.
        /// </summary>
        public static int VCL_GetChildHandle( int AHandle, string AName )
        {
            Ixvotix.SignalLab.Native.TSLObject AChild = GetValue( AHandle, AName ) as Ixvotix.SignalLab.Native.TSLObject;
            return ( AChild == null ) ? 0 : AChild.Handle;
        }

        static PropertyInfo GetProperty( object AObject, string AName )
        {
            PropertyInfo AProperty = AObject.GetType().GetProperty( AName );
            if( AProperty == null )
                throw new ArgumentException( AObject.GetType().Name + " has no property " + AName );

            return AProperty;
        }

        static object GetValue( int AHandle, string AName )
        {
            object AObject = Find<object>( AHandle );
            if( AObject == null )
                return null;

            return GetProperty( AObject, AName ).GetValue( AObject, null );
        }

        static void SetValue( int AHandle, string AName, object AValue )
        {
            object AObject = Find<object>( AHandle );
            if( AObject == null )
                return;

            PropertyInfo AProperty = GetProperty( AObject, AName );
            Type AType = AProperty.PropertyType;
            if( AType.IsEnum )
                AValue = Enum.ToObject( AType, AValue );

            else
                AValue = Convert.ChangeType( AValue, AType );

            AProperty.SetValue( AObject, AValue, null );
        }

        public static int VCL_GetIntegerProperty( int AHandle, string AName )
        {
            object AValue = GetValue( AHandle, AName );
            return ( AValue == null ) ? 0 : Convert.ToInt32( AValue );
        }

        public static void VCL_SetIntegerProperty( int AHandle, string AName, int AValue )
        {
            SetValue( AHandle, AName, AValue );
        }

        public static uint VCL_GetCardinalProperty( int AHandle, string AName )
        {
            object AValue = GetValue( AHandle, AName );
            return ( AValue == null ) ? 0 : Convert.ToUInt32( AValue );
        }

        public static void VCL_SetCardinalProperty( int AHandle, string AName, uint AValue )
        {
            SetValue( AHandle, AName, AValue );
        }

        public static double VCL_GetDoubleProperty( int AHandle, string AName )
        {
            object AValue = GetValue( AHandle, AName );
            return ( AValue == null ) ? 0 : Convert.ToDouble( AValue );
        }

        public static void VCL_SetDoubleProperty( int AHandle, string AName, double AValue )
        {
            SetValue( AHandle, AName, AValue );
        }

        public static string VCL_GetStringProperty( int AHandle, string AName )
        {
            return (string)GetValue( AHandle, AName );
        }

        public static void VCL_SetStringProperty( int AHandle, string AName, string AValue )
        {
            SetValue( AHandle, AName, AValue );
        }
    }
}
