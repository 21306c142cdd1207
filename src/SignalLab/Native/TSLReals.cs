using System;
using System.Collections.Generic;

namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// Base of the native coefficient arrays (Fir's and Iir's Taps). Each change is reported to
    /// the owner through <see cref="OnChange"/>; between BeginUpdate and the matching EndUpdate
    /// the report waits, so the filter keeps the coefficients it had until the update ends.
    /// </summary>
    public abstract class TSLValueArray : TSLObject
    {
        int fUpdateCount;
        bool fChanged;

        /// <summary>
        /// Called after each change, or once at the end of an update that changed something.
        /// </summary>
        public Action OnChange;

        protected void Changed()
        {
            fChanged = true;
            if( fUpdateCount == 0 )
            {
                fChanged = false;
                if( OnChange != null )
                    OnChange();
            }
        }

        public static void BeginUpdate( int AHandle )
        {
            ++Get<TSLValueArray>( AHandle ).fUpdateCount;
        }

        public static void EndUpdate( int AHandle )
        {
            TSLValueArray AArray = Get<TSLValueArray>( AHandle );
            if( AArray.fUpdateCount > 0 && --AArray.fUpdateCount == 0 && AArray.fChanged )
                AArray.Changed();
        }
    }

    /// <summary>
    /// Array of real values: Fir's Taps.
    /// </summary>
    public class TSLReals : TSLValueArray
    {
        public readonly List<double> Values = new List<double>();

        protected override void Assign( TSLObject ASource )
        {
            Values.Clear();
            Values.AddRange( ( (TSLReals)ASource ).Values );
            Changed();
        }

        public static double GetValue( int AHandle, int AIndex )
        {
            return Get<TSLReals>( AHandle ).Values[ AIndex ];
        }

        public static void SetValue( int AHandle, int AIndex, double AValue )
        {
            TSLReals AReals = Get<TSLReals>( AHandle );
            AReals.Values[ AIndex ] = AValue;
            AReals.Changed();
        }

        public static int GetCount( int AHandle )
        {
            return Get<TSLReals>( AHandle ).Values.Count;
        }

        public static void Clear( int AHandle )
        {
            TSLReals AReals = Get<TSLReals>( AHandle );
            AReals.Values.Clear();
            AReals.Changed();
        }

        public static void Add( int AHandle, double AValue )
        {
            TSLReals AReals = Get<TSLReals>( AHandle );
            AReals.Values.Add( AValue );
            AReals.Changed();
        }
    }

    /// <summary>
    /// Array of pairs of real values (A, B): Iir's Taps. See <see cref="TSLIir"/> for what A and
    /// B mean there.
    /// </summary>
    public class TSLDualReals : TSLValueArray
    {
        public readonly List<double> AValues = new List<double>();
        public readonly List<double> BValues = new List<double>();

        protected override void Assign( TSLObject ASource )
        {
            TSLDualReals AReals = (TSLDualReals)ASource;
            AValues.Clear();
            AValues.AddRange( AReals.AValues );
            BValues.Clear();
            BValues.AddRange( AReals.BValues );
            Changed();
        }

        public static int GetCount( int AHandle )
        {
            return Get<TSLDualReals>( AHandle ).AValues.Count;
        }

        /// <summary>
        /// Drops pairs from the end, or adds (0, 0) pairs.
        /// </summary>
        public static void SetCount( int AHandle, int ACount )
        {
            TSLDualReals AReals = Get<TSLDualReals>( AHandle );
            while( AReals.AValues.Count > ACount )
            {
                AReals.AValues.RemoveAt( AReals.AValues.Count - 1 );
                AReals.BValues.RemoveAt( AReals.BValues.Count - 1 );
            }

            while( AReals.AValues.Count < ACount )
            {
                AReals.AValues.Add( 0 );
                AReals.BValues.Add( 0 );
            }

            AReals.Changed();
        }

        public static double GetAItem( int AHandle, int AIndex )
        {
            return Get<TSLDualReals>( AHandle ).AValues[ AIndex ];
        }

        public static void SetAItem( int AHandle, int AIndex, double AValue )
        {
            TSLDualReals AReals = Get<TSLDualReals>( AHandle );
            AReals.AValues[ AIndex ] = AValue;
            AReals.Changed();
        }

        public static double GetBItem( int AHandle, int AIndex )
        {
            return Get<TSLDualReals>( AHandle ).BValues[ AIndex ];
        }

        public static void SetBItem( int AHandle, int AIndex, double AValue )
        {
            TSLDualReals AReals = Get<TSLDualReals>( AHandle );
            AReals.BValues[ AIndex ] = AValue;
            AReals.Changed();
        }

        public static void Clear( int AHandle )
        {
            TSLDualReals AReals = Get<TSLDualReals>( AHandle );
            AReals.AValues.Clear();
            AReals.BValues.Clear();
            AReals.Changed();
        }

        public static void Add( int AHandle, double AValue, double BValue )
        {
            TSLDualReals AReals = Get<TSLDualReals>( AHandle );
            AReals.AValues.Add( AValue );
            AReals.BValues.Add( BValue );
            AReals.Changed();
        }
    }
}
