using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Ixvotix.SignalLab.Tests
{
    public class RuntimeTests
    {
        static readonly Type[] Components = typeof( Abs ).Assembly.GetTypes()
            .Where( t => t.IsPublic && !t.IsAbstract && typeof( Vcl.VclComponent ).IsAssignableFrom( t )
                && !string.IsNullOrEmpty( t.GetCustomAttribute<ToolboxItemAttribute>()?.ToolboxItemTypeName )
                && t.GetConstructor( Type.EmptyTypes ) != null )
            .ToArray();

        static PropertyInfo[] Settings( Type type ) => type.GetProperties()
            .Where( p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetSetMethod() != null
                && ( p.PropertyType.IsEnum || p.PropertyType == typeof( int ) || p.PropertyType == typeof( uint )
                    || p.PropertyType == typeof( double ) || p.PropertyType == typeof( bool ) ) )
            .ToArray();

        static object Other( object value )
        {
            switch( value )
            {
                case bool b: return !b;
                case int i: return i + 1;
                case uint u: return u + 1;
                case double d: return d + 0.25;
                default:
                    var members = Enum.GetValues( value.GetType() );
                    return members.GetValue( ( Array.IndexOf( members, value ) + 1 ) % members.Length );
            }
        }

        [Fact]
        public void EveryComponentIsMadeHoldsItsSettingsAndIsDisposed()
        {
            Assert.True( Components.Length >= 57, Components.Length + " components" );
            using( var container = new Container() )
                foreach( var type in Components )
                    foreach( var component in new[] { (Component)Activator.CreateInstance( type ), (Component)Activator.CreateInstance( type, (IContainer)container ) } )
                    {
                        Assert.NotEqual( 0, ( (Vcl.VclComponent)component ).Get_Own_Handle() );
                        foreach( var setting in Settings( type ) )
                        {
                            var value = Other( setting.GetValue( component ) );
                            setting.SetValue( component, value );
                            Assert.True( value.Equals( setting.GetValue( component ) ), type.Name + "." + setting.Name );
                        }

                        component.Dispose();
                        Assert.Equal( 0, ( (Vcl.VclComponent)component ).Get_Own_Handle() );
                    }
        }

        [Fact]
        public void SettingsMadeBeforeTheNativeObjectReachIt()
        {
            var component = new ApplyRealConst( 0 );
            Assert.Equal( 0, component.Get_Own_Handle() );
            component.Value = 3;
            component.ApplyOperation = RealApplyOperation.Multiply;

            component.MakeVCLInstance( false );

            Assert.NotEqual( 0, component.Get_Own_Handle() );
            Assert.False( component.Get_Has_Storage() );
            Assert.Equal( 3, component.Value );
            Assert.Equal( RealApplyOperation.Multiply, component.ApplyOperation );
        }

        [Fact]
        public void ASettingWaitingInStorageLeavesTheOthersAtTheirDefaults()
        {
            foreach( var type in Components )
            {
                var withoutNative = type.GetConstructor( new[] { typeof( IComponent ), typeof( bool ), typeof( bool ) } );
                if( withoutNative != null )
                    foreach( var setting in Settings( type ) )
                    {
                        var component = withoutNative.Invoke( new object[] { null, false, false } );
                        setting.SetValue( component, setting.GetValue( component ) );
                        foreach( PropertyDescriptor other in TypeDescriptor.GetProperties( component ) )
                            if( other.Attributes[ typeof( DefaultValueAttribute ) ] != null )
                                Assert.False( other.ShouldSerializeValue( component ), type.Name + "." + other.Name + " after " + setting.Name );
                    }
            }
        }
    }
}
