/*
 * Declares a simulated stream that is serviced and read through boolean-returning calls, plus
 * three simulation kinds.
 */
using System;

namespace rIoTShared.Simulation {
    public interface ISimStream {
        bool Service();

        bool GetValue(out Object _value);
    }

    [Serializable]
    public enum SimType {
        Ramp,
        Step,
        Random
    }
}
