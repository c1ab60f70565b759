/*
 * Declares the modes and states a diagnostic run can be in, together with the delegate types for
 * its callbacks; it holds no logic, so meaning comes from the code that sets these values and
 * raises the callbacks.
 */
namespace ZALLARIX
{
    /// <summary>
    /// Every member has an explicit value from 0 to 7, so casts to and from int stay stable if
    /// members are reordered.
    /// </summary>
    public enum DiagnosticMode
    { 
         dmGetGroupAdr       = 0
        ,dmFindZALLARIX           = 1
        ,dmReadSingle        = 2
        ,dmDiagnostic        = 3
        ,dmRecord            = 4
        ,dmHistory           = 5
        ,dmSignal            = 6
        ,dmUnknown           = 7
    }
    //------------------------------------------------------------------------------
    public enum DiagnosticState
    {
         /// <summary>
         /// Being 0, dsNone is what an unassigned DiagnosticState field holds by default.
         /// </summary>
         dsNone                  = 0
        ,dsTimeout               = 1
        ,dsTestMode              = 2
        ,dsGetSerial             = 3
        ,dsSingleDiagnostic      = 4
        ,dsGetGroupAdr           = 5
        ,dsGroupDiagnostics      = 6
        ,dsZALLARIXData               = 7
        ,dsStartSignal           = 8
        ,dsEndSignal             = 9
        ,dsStop                  = 10
        ,dsEndRecording          = 11
        
    }
    // Callback functions
    public delegate void DlgEndOfDiagnostic(DiagnosticState _state, bool _valid);
    /// <summary>
    /// Carries only a validity flag, with no state.
    /// </summary>
    public delegate void DlgEndOfTransmission(bool _valid);
    public delegate void DlgInfoMessage(string _msg);
    public delegate void DlgInfoMessagePlus(string _msg, string _plus, bool _protocol);
    /// <summary>
    /// ZALLARIX_Device is passed as it stands; whether handlers may keep or change it is not settled
    /// here.
    /// </summary>
    public delegate void DlgZALLARIXChange(ZALLARIX_Device _zallarix);
    /// <summary>
    /// Takes no arguments, so handlers receive no data with the call.
    /// </summary>
    public delegate void DlgNotification();

    // Event-Behandlung
    public delegate void ResponseReceivedEventHandler(object sender, string response);

}
