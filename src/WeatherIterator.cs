using System;
using System.Collections.Generic;

namespace SvyDrv {
    /// <summary>
    /// Iterates the weather list passed to Init; the cursor stays where it was until Initialize is
    /// called.
    /// </summary>
    class WeatherIterator : IWeatherIterator {
        List<IWeather> m_pWeather;
        int m_lCurrent;

        //creation routine
        public void Init( List<IWeather> _Weathers  ) {

            // Keeps the caller's list itself, not a copy, so later changes to that list show up
            // here; a null list makes Size and GetNext throw.
            m_pWeather = _Weathers;
        }

        //constructor - initialzes member variables
        public WeatherIterator() {
            m_pWeather = new List<IWeather>();
            m_lCurrent = 0;
        }


        //Descructor
        ~WeatherIterator() {

            m_pWeather = null;
        }
        #region IWeatherIterator Members
        public int Size {
            get {
                return m_pWeather.Count;
            }
        }

        //set iterator pointer to beginning of the weather list
        public void Initialize() {
            m_lCurrent = 0;
        }

        //get reference to the next weather record
        public IWeather GetNext() {
            // Returns null past the end so callers can loop until null.
            if (m_lCurrent >= m_pWeather.Count) {
                return null;
            }
            IWeather pWeather = m_pWeather[m_lCurrent];
            m_lCurrent++;
            return pWeather;
        }

        //get the item at the given index  
        public IWeather GetItem(int _lIndex) {
            // Throws for an index outside 0 to Size-1.
            return m_pWeather[_lIndex];
        }
        #endregion
    }
}
