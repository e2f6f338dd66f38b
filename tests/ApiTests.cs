using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using CookComputing.XmlRpc;
using NORDEVEX.API;
using NORDEVEX.API.Definitions;
using NORDEVEX.API.Definitions.Employees;
using NORDEVEX.API.Definitions.Shifts;
using NORDEVEX.API.Schedules;
using NORDEVEX.API.Timecard;
using Xunit;

namespace Tests
{
    /// <summary>The stand-in attendance server on a free loopback port, for all the API tests.</summary>
    public sealed class ServerFixture : IDisposable
    {
        readonly Process server;
        public readonly string Url;

        public ServerFixture()
        {
            int port = Support.FreePort();
            // The trailing slash is part of the address, and the proxy posts every call to this
            // one URL.
            Url = "http://127.0.0.1:" + port + "/";
            string exe = Path.Combine(Support.Root, "stubs", "TimecardServer", "bin", "Debug", "net48", "TimecardServer.exe");
            // The command line passes the port and the credentials admin and secret, the same pair
            // the ApiTests constructor logs in with.
            server = Support.Start("mono", exe + " " + port + " admin secret");
            // Waits for the server's first line of output before any test can connect; the text
            // itself is not checked.
            server.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            // Ends the process without a shutdown call, and every record the tests stored goes
            // with it.
            server.Kill();
        }
    }

    public class ApiTests : IClassFixture<ServerFixture>
    {
        readonly ITimecardApi api;
        static readonly DateTime Day = new DateTime(2024, 3, 4);

        public ApiTests(ServerFixture server)
        {
            // The cast to IXmlRpcProxy succeeds because the proxy's CanCastTo allows that
            // interface. Url must be set before the first call, since every call posts to it.
            api = XmlRpcProxyGen.Create<ITimecardApi>();
            ((IXmlRpcProxy)api).Url = server.Url;
            api.Login("admin", "secret");
        }

        /// <summary>
        /// Each call adds a new employee with the next id, so one test's dated entries never mix
        /// with another's on the shared server.
        /// </summary>
        int NewEmployee()
        {
            return api.AddEmployee(new EmployeeWithStatus { Code = "E", Name = "Ann", LastName = "Lee", Badge = "7", Gender = 2 });
        }

        [Fact]
        public void LoginRefusesAWrongPassword()
        {
            // The server's fault goes out as a methodResponse fault, DeserializeResponse turns it
            // back into XmlRpcFaultException, and the proxy rethrows it from the call, keeping
            // code 2 and the message.
            var fault = Assert.Throws<XmlRpcFaultException>(() => api.Login("admin", "wrong"));
            Assert.Equal(2, fault.FaultCode);
            Assert.Contains("password", fault.FaultString);
        }

        [Fact]
        public void DepartmentsAreAddedReadUpdatedAndDeleted()
        {
            int id = api.AddDepartment(new Department { Code = "PRD", Name = "Production", Number = "100", BillRate = 12.5 });
            // Update replaces the stored department whole, so the BillRate of 12.5 given on add is
            // lost and reads back as 0.0.
            api.UpdateDepartment(new Department { Id = id, Code = "PRD", Name = "Assembly", Number = "101", Wage = 20 });

            // Ids with no department, such as 9999, are skipped rather than faulted, which leaves
            // exactly one result.
            var read = api.GetDepartments(new[] { id, 9999 }).Single();
            Assert.Equal(new object[] { "Assembly", "101", 20.0, 0.0 }, new object[] { read.Name, read.Number, read.Wage, read.BillRate });
            Assert.Equal(1, api.DeleteDepartment(id));
            // A second delete of the same id finds nothing and returns 0.
            Assert.Equal(0, api.DeleteDepartment(id));
            Assert.Empty(api.GetDepartments(new[] { id }));
        }

        [Fact]
        public void JobsAreAddedReadUpdatedAndDeleted()
        {
            int id = api.AddJob(new Job { Code = "J1", Name = "Welding", Number = "7" });
            api.UpdateJob(new Job { Id = id, Code = "J1", Name = "Painting", Number = "7", UseWage = true });

            var read = api.GetJobs(new[] { id }).Single();
            Assert.Equal("Painting", read.Name);
            Assert.True(read.UseWage);
            Assert.Equal(1, api.DeleteJob(id));
            Assert.Empty(api.GetJobs(new[] { id }));
        }

        [Fact]
        public void EmployeesAreAddedReadUpdatedAndDeleted()
        {
            int id = api.AddEmployee(new EmployeeWithStatus
            {
                Code = "E1", Name = "John", LastName = "Smith", Badge = "1001", HireDate = Day,
                PayrollOptions = new EmployeePayrollOptions { AdpShiftNumber = "1", BbsiWcComp = "", HomeDept = "PRD", HomeJobCost = "" },
                Statuses = new[] { new EmployeeStatus { Date = Day, Status = 1, PolicyId = 1 } }
            });
            // The update sends a plain Employee without PayrollOptions and replaces the stored
            // record, so PayrollOptions reads back null. Statuses are kept apart from the record
            // and survive the update.
            api.UpdateEmployee(new Employee { Id = id, Code = "E1", Name = "John", LastName = "Smyth", Badge = "1001", City = "Springfield" });

            var employee = api.GetEmployee(id);
            Assert.Equal(new object[] { "Smyth", "Springfield", Day }, new object[] { employee.LastName, employee.City, employee.Statuses.Single().Date });
            Assert.Null(employee.PayrollOptions);
            Assert.Equal("Smyth", api.GetEmployees(new[] { id }).Single().LastName);
            Assert.Contains(api.GetAllEmployeesShort(), e => e.Id == id && e.Badge == "1001");
            Assert.Equal(1, api.DeleteEmployee(id));
            // Delete removes the record together with its statuses, and GetEmployee then answers
            // with fault 3.
            Assert.Throws<XmlRpcFaultException>(() => api.GetEmployee(id));
        }

        [Fact]
        public void EmployeeStatusesAreKeptByStartDate()
        {
            int id = NewEmployee();
            api.AddEmployeeStatus(new EmployeeStatusHistory
            {
                EmployeeId = id,
                Statuses = new[] { new EmployeeStatus { Date = Day, Status = 1 }, new EmployeeStatus { Date = Day.AddDays(10), Status = 2 } }
            });
            // UpdateEmployeeStatus deletes the entry at the given date and stores the new one
            // under its own date, so this moves the status from Day to the day after.
            api.UpdateEmployeeStatus(id, Day, new EmployeeStatus { Date = Day.AddDays(1), Status = 3, Comment = "moved" });

            // The entry ten days on is still there to delete (1), nothing is left at Day (0), and
            // one status remains.
            Assert.Equal(1, api.DeleteEmployeeStatus(id, Day.AddDays(10)));
            Assert.Equal(0, api.DeleteEmployeeStatus(id, Day));
            var history = api.GetEmployeeStatuses(new[] { id }).Single();
            Assert.Equal(id, history.EmployeeId);
            Assert.Equal(new object[] { Day.AddDays(1), 3, "moved" }, new object[] { history.Statuses.Single().Date, history.Statuses.Single().Status, history.Statuses.Single().Comment });
        }

        [Fact]
        public void PunchesAreKeptPerEmployeeAndDate()
        {
            int id = NewEmployee();
            api.AddOrUpdateTransaction(id, new Punch { OriginalDate = Day.AddHours(8), DeviceId = 1 });
            // Punches are keyed by OriginalDate, so this one replaces the first instead of adding
            // a second.
            api.AddOrUpdateTransaction(id, new Punch { OriginalDate = Day.AddHours(8), DeviceId = 2, Comment = "fixed" });
            // Five days on lies outside the range read below, so it is neither returned nor
            // deleted.
            api.AddOrUpdateTransaction(id, new Punch { OriginalDate = Day.AddDays(5) });

            var inRange = api.GetTransactions(new[] { id }, Day, Day.AddDays(1)).Single();
            Assert.Equal(id, inRange.EmployeeId);
            Assert.Equal(new object[] { 2, "fixed", 1 }, new object[] { inRange.Transactions.Single().DeviceId, inRange.Transactions.Single().Comment, inRange.Transactions.Single().Status });
            Assert.Equal(1, api.DeleteTransaction(id, Day.AddHours(8)));
            Assert.Empty(api.GetTransactions(new[] { id }, Day, Day.AddDays(1)).Single().Transactions);
        }

        [Fact]
        public void MiscEntriesAreKeptPerEmployeeAndDate()
        {
            int id = NewEmployee();
            api.AddOrUpdateMiscEntry(id, new MiscEntry { Date = Day, Hours = 4, CategoryId = 2 });
            // This has the same date, so it replaces the first entry; Hours and Amount read back
            // as 6 and 50.
            api.AddOrUpdateMiscEntry(id, new MiscEntry { Date = Day, Hours = 6, CategoryId = 2, Amount = 50 });

            // Both range bounds are inclusive, so the range from Day to Day still holds the entry.
            var entry = api.GetMiscTransactions(new[] { id }, Day, Day).Single().MiscEntries.Single();
            Assert.Equal(new object[] { 6.0, 50.0 }, new object[] { entry.Hours, entry.Amount });
            Assert.Equal(1, api.DeleteMiscEntry(id, Day));
            Assert.Empty(api.GetMiscTransactions(new[] { id }, Day, Day).Single().MiscEntries);
        }

        [Fact]
        public void SchedulesAreSetReadAndDeletedInARange()
        {
            int id = NewEmployee();
            api.SetSchedules(new[] { new EmployeeSchedule { EmployeeId = id, Schedules = new[]
            {
                new Schedule { Date = Day, ShiftGroupId = 1, ShiftNumber = 1, Work = true },
                new Schedule { Date = Day.AddDays(1), ShiftGroupId = 1, ShiftNumber = 1, JobId = 3 }
            } } });
            // This replaces the whole entry at Day, so its Work flag is gone and its shift number
            // becomes 2.
            api.SetSchedules(new[] { new EmployeeSchedule { EmployeeId = id, Schedules = new[] { new Schedule { Date = Day, ShiftGroupId = 1, ShiftNumber = 2 } } } });

            var schedules = api.GetSchedules(new[] { id }, Day, Day.AddDays(1)).Single().Schedules;
            // Entries come back in date order: Day with shift 2, then the next day with shift 1.
            Assert.Equal(new[] { 2, 1 }, schedules.Select(s => s.ShiftNumber));
            Assert.Equal(new int?[] { null, 3 }, schedules.Select(s => s.JobId));
            // Returns the count of entries removed in the range, here one for each of the two
            // dates.
            Assert.Equal(2, api.DeleteSchedules(new[] { id }, Day, Day.AddDays(1)));
            Assert.Empty(api.GetSchedules(new[] { id }, Day, Day.AddDays(1)).Single().Schedules);
        }

        [Fact]
        public void WagesAreKeptAndTheOneInForceIsCalculated()
        {
            int id = NewEmployee();
            api.AddOrUpdateWage(id, new Wage { StartDate = Day, Amount = 15 });
            api.AddOrUpdateWage(id, new Wage
            {
                StartDate = Day.AddDays(10), Amount = 16, UseJobCosting = true,
                JobWages = new[] { new JobCostingWage { ReferenceId = 5, BaseWage = 16, OverridenWage = 21 } },
                DepartmentWages = new[] { new JobCostingWage { ReferenceId = 8, BaseWage = 17, OverridenWage = 19, UseBase = true } }
            });
            // GetWage works on the wages passed to it, not on what the server stores, so the test
            // reads them back first.
            var wages = api.GetEmployeeWages(new[] { id }).Single();

            Assert.Equal(new[] { 15.0, 16.0 }, wages.Wages.Select(w => w.Amount));
            // On day 9 the latest wage started by then is the first one, which has no job costing:
            // 15.
            Assert.Equal(15, api.GetWage(wages, Day.AddDays(9), 5, 8).Calculated);
            // From day 10 job costing applies. Job 5 has an entry with UseBase false, which gives
            // its OverridenWage of 21.
            Assert.Equal(21, api.GetWage(wages, Day.AddDays(10), 5, 8).Calculated);
            // Job 6 has no entry, so department 8 is used, and its UseBase picks BaseWage 17.
            Assert.Equal(17, api.GetWage(wages, Day.AddDays(10), 6, 8).Calculated);
            // Neither job 6 nor department 9 has an entry, so the wage's own Amount of 16 stays.
            Assert.Equal(16, api.GetWage(wages, Day.AddDays(10), 6, 9).Calculated);
            // No wage starts on or before the day before Day, so the server faults.
            Assert.Throws<XmlRpcFaultException>(() => api.GetWage(wages, Day.AddDays(-1), 5, 8));
            Assert.Equal(1, api.DeleteWage(id, Day));
            Assert.Single(api.GetEmployeeWages(new[] { id }).Single().Wages);
        }

        [Fact]
        public void SettingsAreReadByName()
        {
            Assert.False(string.IsNullOrEmpty(api.GetSetting("CompanyName")));
            // CompanyName is one of the server's fixed settings; an unknown name is a fault, not
            // an empty value.
            Assert.Throws<XmlRpcFaultException>(() => api.GetSetting("NoSuchSetting"));
        }

        [Fact]
        public void TimecardsPairPunchesIntoLines()
        {
            int id = NewEmployee();
            foreach (var hours in new[] { 8, 12, 12.5, 17 })
                api.AddOrUpdateTransaction(id, new Punch { OriginalDate = Day.AddHours(hours) });

            // GetTimecards pairs the punches in date order, first with second and third with
            // fourth; an odd last punch would get no line.
            var lines = api.GetTimecards(new[] { id }, Day, Day.AddDays(1), false).Single().Timecards;

            // 12:00 minus 8:00 gives 4.0 hours, and 17:00 minus 12:30 gives 4.5 hours.
            Assert.Equal(new[] { 4.0, 4.5 }, lines.Select(l => l.Reg));
            Assert.Equal(new DateTime?[] { Day.AddHours(12.5), Day.AddHours(17) }, new[] { lines[1].StartDate, lines[1].StopDate });
            Assert.Equal(Day, lines[1].Date);
            Assert.Equal(Day.AddHours(12), lines[0].StopPunch.OriginalDate);
        }

        [Fact]
        public void DefinitionsAreReadById()
        {
            Assert.Equal(1, api.GetShiftGroups(new[] { 1 }).Single().Shifts.Single().Id.ShiftNumber);
            // Category 1 sets no StickyCategoryId, so the member is left out when sent and comes
            // back null; category 2 has 1.
            Assert.Equal(new int?[] { null, 1 }, api.GetCategories(new[] { 1, 2 }).Select(c => c.StickyCategoryId));
            Assert.Null(api.GetDivisions(new[] { 1 }).Single().Image);
            Assert.Single(api.GetGroups(new[] { 1 }));
            Assert.Equal(30.0, api.GetPolicies(new[] { 1 }).Single().StickyRoundStart);
            Assert.Equal("127.0.0.1", api.GetDevices(new[] { 1 }).Single().IpAddress);
            // Headquarters 2 does not exist and is skipped, so Single sees only the built-in
            // record.
            Assert.Equal("NDX", api.GetHeadquarters(new[] { 1, 2 }).Single().CompanyCode);
        }

        [Fact]
        public void NullMembersAreLeftOutAndComeBackNull()
        {
            var punch = new Punch { OriginalDate = Day, Comment = null, DepartmentId = null };
            // The serializer is called directly to inspect the request XML: null members are
            // dropped, so neither name appears in it.
            string xml = Encoding.UTF8.GetString(XmlRpcSerializer.SerializeRequest("AddOrUpdateTransaction", new object[] { 1, punch }, new[] { typeof(int), typeof(Punch) }));
            Assert.DoesNotContain("Comment", xml);
            Assert.DoesNotContain("DepartmentId", xml);

            int id = NewEmployee();
            // The same punch then goes through the server, and both members come back null because
            // they were never sent.
            api.AddOrUpdateTransaction(id, punch);
            var read = api.GetTransactions(new[] { id }, Day, Day).Single().Transactions.Single();
            Assert.Null(read.Comment);
            Assert.Null(read.DepartmentId);
        }

        /// <summary>
        /// Wraps struct members in a methodResponse holding one value and deserializes it with no
        /// server, the same way the proxy reads a reply.
        /// </summary>
        static object Receive(string structXml, Type type)
        {
            string response = "<methodResponse><params><param><value><struct>" + structXml + "</struct></value></param></params></methodResponse>";
            return XmlRpcSerializer.DeserializeResponse(new MemoryStream(Encoding.UTF8.GetBytes(response)), type);
        }

        static string Member(string name, string value)
        {
            // A value given without a type element, such as Member("Code", "C"), is read as a
            // string.
            return "<member><name>" + name + "</name><value>" + value + "</value></member>";
        }

        [Fact]
        public void MissingMembersAreErrorsUnlessMarkedIgnore()
        {
            string definition = Member("Active", "<boolean>1</boolean>") + Member("Code", "C") + Member("Id", "<i4>3</i4>") + Member("Name", "N");
            string employee = definition + Member("LastName", "L") + Member("Badge", "B") + Member("HeadQuarterId", "<i4>1</i4>");
            // FromValue throws for any missing member not marked Ignore, so for this read to
            // succeed every Employee property not sent here must carry that mark. Gender is sent
            // and maps to 2.
            Assert.Equal(2, ((Employee)Receive(employee + Member("Gender", "<i4>2</i4>"), typeof(Employee))).Gender);
            // Gender is not marked Ignore, so leaving it out throws.
            Assert.Throws<XmlRpcTypeMismatchException>(() => Receive(employee, typeof(Employee)));

            string category = definition + string.Join("", new[] { "AddToBenefit", "CanDelete", "CanExport", "IsOvertime", "IsPaid", "IsSticky", "IsSystem", "OverridesAbsence", "PayInside" }
                .Select(n => Member(n, "<boolean>0</boolean>"))) + string.Join("", new[] { "FieldCode", "OT1None", "OT2None", "OT3None", "RegNone" }.Select(n => Member(n, "x"))) + Member("Type", "<i4>1</i4>");
            // No StickyCategoryId member is sent, so it comes back null.
            var read = (Category)Receive(category, typeof(Category));
            Assert.Null(read.StickyCategoryId);
            Assert.Equal(3, read.Id);

            string lunchBreak = Member("ApplyMode", "<i4>0</i4>") + Member("Duration", "<dateTime.iso8601>20000101T00:30:00</dateTime.iso8601>") + Member("IsPaid", "<boolean>0</boolean>")
                + Member("RestrictDuration", "<boolean>0</boolean>") + Member("Type", "<i4>1</i4>");
            // From is not sent and comes back null, so it may be missing when a LunchBreak is
            // read.
            Assert.Null(((LunchBreak)Receive(lunchBreak, typeof(LunchBreak))).From);
        }
    }
}
