/*
 * Declares contracts with no implementations here: a progress reporter that gives progress as text
 * and as a number, and separate point-record interfaces for GPS time, RGB, NIR and waveform data.
 * None of these interfaces inherits from another, so a record type can implement any combination
 * of them.
 */
using System;
using Shared.Geo;

namespace AlvoZo.PANOProcess
{
    public interface ITimeRemainingInfo
    {
        string GetProgressString();
        double GetProgress();
    }
}

namespace AlvoZo.PANOProcess.Pointcloud.Datasources
{
    public interface IProgress
    {
        /// <summary>
        /// Returns a progress reporter rather than the progress values themselves.
        /// </summary>
        ITimeRemainingInfo GetStreamProgress();
    }

    public interface IGPSDataRecord
    {
        double GPSTime { get; set; }
    }

    public interface IRGBDataRecord
    {
        ushort Red { get; set; }
        ushort Green { get; set; }
        ushort Blue { get; set; }
    }

    public interface INIRDataRecord
    {
        ushort NIR { get; set; }
    }

    public interface IWaveFormDataRecord
    {
        byte WavePacketDescriptorIndex { get; set; }
        ulong ByteOffsetToWaveformData { get; set; }
        ulong WaveformPacketSizeInBytes { get; set; }
        float ReturnPointWaveformLocation { get; set; }

        float X_t { get; set; }
        float Y_t { get; set; }
        float Z_t { get; set; }
    }
}
