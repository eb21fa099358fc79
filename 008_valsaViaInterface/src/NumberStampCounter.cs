/*
 * Tracks a stamp number made of a top-level number and an optional second-level number.
 * SecondLevelNumberSettings controls whether the second level is used, the range it runs in and
 * the separator placed between the two levels. Each counter method takes the settings as a
 * parameter and treats null settings as "no second level", in which case only the top-level number
 * moves and is printed.
 */
namespace valsaVia.Interface {
    public class NumberStampCounter {
        
        public NumberStampCounter() {
        }

        /// <summary>
        /// Values are stored as given, without checking them against any settings.
        /// </summary>
        public NumberStampCounter( int topLevelNumber, int secondLevelNumber ) {
            this._topLevelNumber = topLevelNumber;
            this._secondLevelNumber = secondLevelNumber;
        }

        public void SetData( int topLevelNumber, int secondLevelNumber ) {
            this._topLevelNumber = topLevelNumber;
            this._secondLevelNumber = secondLevelNumber;
        }

        public void CopyFrom( NumberStampCounter data ) {
            if (data != null) {
                this.TopLevelNumber = data.TopLevelNumber;
                this.SecondLevelNumber = data.SecondLevelNumber;
            }
        }

        /// <summary>
        /// Matches the field initializers: both levels start at 1.
        /// </summary>
        public void Reset() {
            this._topLevelNumber = 1;
            this._secondLevelNumber = 1;
        }

        public int TopLevelNumber {
            get { return this._topLevelNumber; }
            set { this._topLevelNumber = value; }
        }

        public int SecondLevelNumber {
            get { return this._secondLevelNumber; }
            set { this._secondLevelNumber = value; }
        }

        /// <summary>
        /// EndNumber is exclusive. With start 1 and end 9, a second level of 8 moves to 9, hits the
        /// end, and wraps to 1 while the top level goes up by one, so the second level runs from 1
        /// to 8. A value below StartNumber is raised to it, so -3 becomes 1 after the increment. If
        /// EndNumber is not above StartNumber, every call wraps and advances the top level.
        /// </summary>
        public void AdvanceNumber( SecondLevelNumberSettings settings ) {
            if (settings != null && settings.UseSecondLevelNumber) {
                this._secondLevelNumber++;
                if (this._secondLevelNumber < settings.StartNumber) {
                    this._secondLevelNumber = settings.StartNumber;
                }
                if (this._secondLevelNumber >= settings.EndNumber) {
                    this._secondLevelNumber = settings.StartNumber;
                    this._topLevelNumber++;
                }
            } else {
                this._topLevelNumber++;
            }
        }

        /// <summary>
        /// Moves straight to the next top-level number and restarts the second level at
        /// StartNumber, whatever its current value.
        /// </summary>
        public void FastAdvanceNumber( SecondLevelNumberSettings settings ) {
            if (settings != null && settings.UseSecondLevelNumber) {
                this._topLevelNumber++;
                this._secondLevelNumber = settings.StartNumber;
            } else {
                this._topLevelNumber++;
            }
        }

        /// <summary>
        /// For example, top level 3, separator '.' and second level 2 give "3.2". Without
        /// second-level use the result is just "3".
        /// </summary>
        public string ConvertToString( SecondLevelNumberSettings settings ) {
            string str;
            if (settings != null && settings.UseSecondLevelNumber) {
                str = string.Format("{0}{1}{2}", this._topLevelNumber, settings.SeperatorSymbol, this._secondLevelNumber );
            } else {
                str = this._topLevelNumber.ToString();
            }
            return str;
        }

        /// <summary>
        /// Equal when both levels match. The settings are not part of the comparison.
        /// </summary>
        public override bool Equals( object obj ) {
            if (obj == (object)this) {
                return true;
            }
            NumberStampCounter number = obj as NumberStampCounter;
            return (number != null && this.TopLevelNumber == number.TopLevelNumber && this.SecondLevelNumber == number.SecondLevelNumber);
        }

        private int _topLevelNumber = 1;

        private int _secondLevelNumber = 1;
    }

    /// <summary>
    /// Holds the second-level numbering rules. The setters only stop negative start and end values;
    /// the order of the two is enforced by ValidateData or checked by AreStartAndEndNumberValid.
    /// </summary>
    public class SecondLevelNumberSettings {

        public const int MinStartNumber = 0;

        public const int DefaultStartNumber = 1;

        public const int DefaultEndNumber = 9;

        public const char DefaultSeparatorSymbol = '.';

        public SecondLevelNumberSettings() {
        }

        public bool UseSecondLevelNumber {
            get { return this._useSecondLevelNumber; }
            set { this._useSecondLevelNumber = value; }
        }

        /// <summary>
        /// A negative value is stored as 0. EndNumber below behaves the same way.
        /// </summary>
        public int StartNumber {
            get { return this._startNumber; }
            set {
                this._startNumber = value;
                if (this._startNumber < 0) {
                    this._startNumber = 0;
                }
            }
        }

        public int EndNumber {
            get { return this._endNumber; }
            set {
                this._endNumber = value;
                if (this._endNumber < 0) {
                    this._endNumber = 0;
                }
            }
        }

        public char SeperatorSymbol {
            get { return this._separatorSymbol; }
            set { this._separatorSymbol = value; }
        }

        public void CopyFrom( SecondLevelNumberSettings data ) {
            if (data != null) {
                this.UseSecondLevelNumber = data.UseSecondLevelNumber;
                this.StartNumber = data.StartNumber;
                this.EndNumber = data.EndNumber;
                this.SeperatorSymbol = data.SeperatorSymbol;
            }
        }

        /// <summary>
        /// Restores the same values the field initializers give.
        /// </summary>
        public void Reset() {
            this.UseSecondLevelNumber = false;
            this.StartNumber = 1;
            this.EndNumber = 9;
            this.SeperatorSymbol = '.';
        }

        /// <summary>
        /// Forces EndNumber above StartNumber. For example, start 5 and end 3 become start 5 and
        /// end 6.
        /// </summary>
        public void ValidateData() {
            if (this.EndNumber <= this.StartNumber) {
                this.EndNumber = this.StartNumber + 1;
            }
        }

        /// <summary>
        /// Checks values without changing any instance. For example, start 0 with end 1 is valid,
        /// start 2 with end 2 is not, and a negative start is never valid.
        /// </summary>
        public static bool AreStartAndEndNumberValid( int start, int end ) {
            if (start < 0) {
                return false;
            }
            if (end <= start) {
                return false;
            }
            return true;
        }

        private bool _useSecondLevelNumber;

        private int _startNumber = DefaultStartNumber;

        private int _endNumber = DefaultEndNumber;

        private char _separatorSymbol = DefaultSeparatorSymbol;
    }
}
