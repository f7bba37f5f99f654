using System;
using System.Collections.Generic;
using System.IO;
using Parameters;
using ProgramInt;
using Xunit;

namespace Backend.Tests.ElvoTia
{
    [CollectionDefinition("ElvoTia config folder", DisableParallelization = true)]
    public class ElvoTiaConfigFolder { }

    // The operator program keeps its configuration, machines, reference cells and load sequences as files
    // in one folder (ConfigReaderWriter.fileDir); the form writes and reads them through ConfigReaderWriter
    // and ProgramInterface.
    [Collection("ElvoTia config folder")]
    public class ElvoTiaFilesTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "elvotia-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldDir = ConfigReaderWriter.fileDir;

        public ElvoTiaFilesTests() { ConfigReaderWriter.fileDir = _dir; }

        public void Dispose()
        {
            ConfigReaderWriter.fileDir = _oldDir;
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void A_missing_config_file_reads_as_the_defaults_and_is_written()
        {
            var value = ConfigReaderWriter.ReadSysConfig(ConfigReaderWriter.ConfigurationDataTypes.EnableManualControls);

            Assert.False(bool.Parse(value[0]));
            Assert.True(File.Exists(Path.Combine(_dir, "HCS.config")));
        }

        [Fact]
        public void A_config_setting_is_written_and_read_back()
        {
            ConfigReaderWriter.WriteSysConfig(ConfigReaderWriter.ConfigurationDataTypes.EnableManualControls, new List<string> { "True" });

            Assert.Equal(new[] { "True" }, ConfigReaderWriter.ReadSysConfig(ConfigReaderWriter.ConfigurationDataTypes.EnableManualControls));
        }

        [Fact]
        public void Machine_and_reference_cell_parameters_are_saved_and_read_back()
        {
            var program = new ProgramInterface();
            var jack = MachineParameters.JackList[1];
            program.WriteMachineParas(new MachineParameters("M-100", 50000, "kN", jack, 50000 / jack.Area), "Frame A");
            program.WriteCellParas(new LoadCellParameters("Ref 10k", "RC-7", "lbf", new[] { 1e-6, 2e-4, 0, 0, 0, 0 }, new[] { -0.005, 5000, 0, 0, 0, 0 }, 10000));

            var machine = program.LoadMachineParas("Frame A");
            var cell = program.LoadCellParas("Ref 10k");

            Assert.Equal(new[] { "Frame A" }, program.GetMachineNames());
            Assert.Equal(("M-100", 50000.0, "kN", jack.Size, jack.Area, jack.DefaultPumpSoftness, jack.MaxPumpSpeed),
                (machine.SerialNum, machine.Capacity, machine.DisplayUnits, machine.JackSize, machine.JackArea, machine.PumpSoftness, machine.MaxPumpSpeed));
            Assert.Equal(("RC-7", 10000.0), (cell.SerialNum, cell.Capacity));
            Assert.Equal(new[] { 1e-6, 2e-4, 0, 0, 0, 0 }, cell.ACoefficients);
            Assert.Equal(new[] { -0.005, 5000, 0, 0, 0, 0 }, cell.BCoefficients);
        }

        [Fact]
        public void A_load_sequence_is_saved_loaded_and_deleted()
        {
            var program = new ProgramInterface();
            program.WriteSequence("Five point", new List<(double load, double resp)> { (2248.08943, 30), (4496.17886, 45.5) }, "kN");

            var (name, steps, unit) = program.LoadSequence("Five point");

            Assert.Equal(("Five point", "kN"), (name, unit));
            Assert.Equal(new List<(double, double)> { (2248.08943, 30), (4496.17886, 45.5) }, steps);
            program.DeleteFile("Five point.sequence");
            Assert.Empty(program.GetSequenceNames());
            Assert.Throws<FileNotFoundException>(() => program.DeleteFile("Five point.sequence"));
        }
    }
}
