// Stand-in for the attendance server, a host program that is not rebuilt: every call of
// ITimecardApi answered from memory. No rounding, overtime or policy rules.
using System;
using System.Collections.Generic;
using System.Linq;
using CookComputing.XmlRpc;
using NORDEVEX.API;
using NORDEVEX.API.Definitions;
using NORDEVEX.API.Definitions.Employees;
using NORDEVEX.API.Definitions.Policies;
using NORDEVEX.API.Definitions.Shifts;
using NORDEVEX.API.Schedules;
using NORDEVEX.API.Timecard;
using NORDEVEX.API.Transactions;

namespace TimecardServer
{
    /// <summary>
    /// Definitions kept by id; Add gives the next id.
    /// </summary>
    class Store<T> where T : BaseDefinition
    {
        readonly Dictionary<int, T> items = new Dictionary<int, T>();
        int lastId;

        public Store(params T[] initial)
        {
            foreach (var item in initial)
                items[item.Id] = item;
            lastId = items.Keys.DefaultIfEmpty(0).Max();
        }

        public T[] Get(int[] ids) { return ids.Where(items.ContainsKey).Select(id => items[id]).ToArray(); }
        public IEnumerable<T> All { get { return items.Values; } }
        public int Add(T item) { item.Id = ++lastId; items[item.Id] = item; return item.Id; }
        public void Update(T item) { items[item.Id] = item; }
        public int Delete(int id) { return items.Remove(id) ? 1 : 0; }
    }

    /// <summary>
    /// Entries kept per employee and date: one entry a date.
    /// </summary>
    class DatedStore<T>
    {
        readonly Dictionary<int, SortedDictionary<DateTime, T>> items = new Dictionary<int, SortedDictionary<DateTime, T>>();
        readonly Func<T, DateTime> dateOf;

        public DatedStore(Func<T, DateTime> dateOf) { this.dateOf = dateOf; }

        SortedDictionary<DateTime, T> Of(int employeeId)
        {
            SortedDictionary<DateTime, T> entries;
            if (!items.TryGetValue(employeeId, out entries))
                items[employeeId] = entries = new SortedDictionary<DateTime, T>();
            return entries;
        }

        public void Set(int employeeId, T entry) { Of(employeeId)[dateOf(entry)] = entry; }
        public int Delete(int employeeId, DateTime date) { return Of(employeeId).Remove(date) ? 1 : 0; }
        public T[] Get(int employeeId) { return Of(employeeId).Values.ToArray(); }

        public T[] Get(int employeeId, DateTime start, DateTime end)
        {
            return Of(employeeId).Where(e => e.Key >= start && e.Key <= end).Select(e => e.Value).ToArray();
        }

        public int Delete(int employeeId, DateTime start, DateTime end)
        {
            var dates = Of(employeeId).Keys.Where(d => d >= start && d <= end).ToList();
            dates.ForEach(d => Of(employeeId).Remove(d));
            return dates.Count;
        }

        public void Clear(int employeeId) { items.Remove(employeeId); }
    }

    public class TimecardService : ITimecardApi
    {
        readonly string user;
        readonly string password;
        readonly Store<Department> departments = new Store<Department>();
        readonly Store<Job> jobs = new Store<Job>();
        readonly Store<Employee> employees = new Store<Employee>();
        readonly DatedStore<EmployeeStatus> statuses = new DatedStore<EmployeeStatus>(s => s.Date);
        readonly DatedStore<Punch> punches = new DatedStore<Punch>(p => p.OriginalDate);
        readonly DatedStore<MiscEntry> miscEntries = new DatedStore<MiscEntry>(m => m.Date);
        readonly DatedStore<Wage> wages = new DatedStore<Wage>(w => w.StartDate);
        readonly DatedStore<Schedule> schedules = new DatedStore<Schedule>(s => s.Date);

        readonly Store<ShiftGroup> shiftGroups = new Store<ShiftGroup>(new ShiftGroup
        {
            Id = 1, Code = "DAY", Name = "Day shifts", Active = true, Differentials = new Differential[0],
            Shifts = new[]
            {
                new Shift
                {
                    Id = new ShiftId { ShiftGroupId = 1, ShiftNumber = 1 }, Gross = 8, Total = 8.5,
                    Start = new DateTime(2000, 1, 1, 8, 0, 0), Stop = new DateTime(2000, 1, 1, 16, 30, 0),
                    LunchesAndBreaks = new[] { new LunchBreak { From = 0, Duration = new DateTime(2000, 1, 1, 0, 30, 0) } }
                }
            }
        });
        readonly Store<Category> categories = new Store<Category>(
            new Category { Id = 1, Code = "REG", Name = "Regular", Active = true, IsPaid = true, FieldCode = "E01", RegNone = "REG", OT1None = "OT1", OT2None = "OT2", OT3None = "OT3" },
            new Category { Id = 2, Code = "VAC", Name = "Vacation", Active = true, IsPaid = true, IsSticky = true, StickyCategoryId = 1, FieldCode = "E02", RegNone = "VAC", OT1None = "", OT2None = "", OT3None = "" });
        readonly Store<Division> divisions = new Store<Division>(new Division
        {
            Id = 1, Code = "MAIN", Name = "Main division", Active = true, Address1 = "1 Main Street", Address2 = "", City = "Springfield",
            State = "IL", ZipCode = "62701", Phone = "555-0100", Fax = "555-0101", EMail = "office@example.com", WebSite = "example.com"
        });
        readonly Store<Group> groups = new Store<Group>(new Group { Id = 1, Code = "ALL", Name = "All employees", Active = true });
        readonly Store<Policy> policies = new Store<Policy>(new Policy { Id = 1, Code = "STD", Name = "Standard policy", Active = true });
        readonly Store<Device> devices = new Store<Device>(new Device
        {
            Id = 1, Code = "CLK1", Name = "Front door clock", Active = true, IpAddress = "127.0.0.1", IpPort = 3001, ModemNumber = "", Prompt = "Welcome"
        });
        readonly Store<Headquarters> headquarters = new Store<Headquarters>(new Headquarters
        {
            Id = 1, Code = "HQ", Name = "Headquarters", Active = true, CompanyCode = "NDX", Address1 = "1 Main Street", Address2 = "", City = "Springfield",
            State = "IL", ZipCode = "62701", Phone = "555-0100", Fax = "555-0101", EMail = "hq@example.com", WebSite = "example.com"
        });
        readonly Dictionary<string, string> settings = new Dictionary<string, string>
        {
            { "CompanyName", "NORDEVEX Attendance System" },
            { "WeekStart", "Monday" }
        };

        public TimecardService(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        public void Login(string userName, string password)
        {
            if (userName != user || password != this.password)
                throw new XmlRpcFaultException(2, "Invalid user name or password.");
        }

        public Department[] GetDepartments(int[] departmentIds) { return departments.Get(departmentIds); }
        public int AddDepartment(Department item) { return departments.Add(item); }
        public void UpdateDepartment(Department department) { departments.Update(department); }
        public int DeleteDepartment(int departmentId) { return departments.Delete(departmentId); }

        public Job[] GetJobs(int[] jobIds) { return jobs.Get(jobIds); }
        public int AddJob(Job job) { return jobs.Add(job); }
        public void UpdateJob(Job job) { jobs.Update(job); }
        public int DeleteJob(int jobId) { return jobs.Delete(jobId); }

        public Employee[] GetEmployees(int[] employeeIds) { return employees.Get(employeeIds); }
        public EmployeeShort[] GetAllEmployeesShort() { return employees.All.ToArray(); }
        public void UpdateEmployee(Employee employee) { employees.Update(employee); }

        public EmployeeWithStatus GetEmployee(int id)
        {
            var employee = employees.Get(new[] { id }).FirstOrDefault();
            if (employee == null)
                throw new XmlRpcFaultException(3, "No employee with id " + id + ".");
            var result = new EmployeeWithStatus();
            foreach (var p in typeof(Employee).GetProperties())
                p.SetValue(result, p.GetValue(employee, null), null);
            result.Statuses = statuses.Get(id);
            return result;
        }

        public int AddEmployee(EmployeeWithStatus employee)
        {
            int id = employees.Add(employee);
            foreach (var status in employee.Statuses ?? new EmployeeStatus[0])
                statuses.Set(id, status);
            return id;
        }

        public int DeleteEmployee(int id)
        {
            statuses.Clear(id);
            return employees.Delete(id);
        }

        public EmployeeStatusHistory[] GetEmployeeStatuses(int[] employeeIds)
        {
            return employees.Get(employeeIds).Select(e => new EmployeeStatusHistory { EmployeeId = e.Id, Statuses = statuses.Get(e.Id) }).ToArray();
        }

        public void AddEmployeeStatus(EmployeeStatusHistory status)
        {
            foreach (var s in status.Statuses)
                statuses.Set(status.EmployeeId, s);
        }

        public int DeleteEmployeeStatus(int employeeId, DateTime date) { return statuses.Delete(employeeId, date); }

        public void UpdateEmployeeStatus(int employeeId, DateTime date, EmployeeStatus status)
        {
            statuses.Delete(employeeId, date);
            statuses.Set(employeeId, status);
        }

        public EmployeeTransactions[] GetTransactions(int[] employeeIds, DateTime startDate, DateTime endDate)
        {
            return employeeIds.Select(id => new EmployeeTransactions { EmployeeId = id, Transactions = punches.Get(id, startDate, endDate) }).ToArray();
        }

        public void AddOrUpdateTransaction(int employeeId, Punch punch) { punches.Set(employeeId, punch); }
        public int DeleteTransaction(int employeeId, DateTime date) { return punches.Delete(employeeId, date); }

        public EmployeeMiscEntries[] GetMiscTransactions(int[] employeeIds, DateTime startDate, DateTime endDate)
        {
            return employeeIds.Select(id => new EmployeeMiscEntries { EmployeeId = id, MiscEntries = miscEntries.Get(id, startDate, endDate) }).ToArray();
        }

        public void AddOrUpdateMiscEntry(int employeeId, MiscEntry entry) { miscEntries.Set(employeeId, entry); }
        public int DeleteMiscEntry(int employeeId, DateTime date) { return miscEntries.Delete(employeeId, date); }

        public EmployeeSchedule[] GetSchedules(int[] employeeIds, DateTime start, DateTime end)
        {
            return employeeIds.Select(id => new EmployeeSchedule { EmployeeId = id, Schedules = schedules.Get(id, start, end) }).ToArray();
        }

        public void SetSchedules(EmployeeSchedule[] employeeSchedules)
        {
            foreach (var e in employeeSchedules)
                foreach (var s in e.Schedules)
                    schedules.Set(e.EmployeeId, s);
        }

        public int DeleteSchedules(int[] employeeIds, DateTime start, DateTime end)
        {
            return employeeIds.Sum(id => schedules.Delete(id, start, end));
        }

        public EmployeeWage[] GetEmployeeWages(int[] employeeIds)
        {
            return employeeIds.Select(id => new EmployeeWage { EmployeeId = id, Wages = wages.Get(id) }).ToArray();
        }

        public void AddOrUpdateWage(int employeeId, Wage wage) { wages.Set(employeeId, wage); }
        public int DeleteWage(int employeeId, DateTime date) { return wages.Delete(employeeId, date); }

        /// <summary>
        /// The wage in force on the date; with job costing, the job's entry, else the department's.
        /// </summary>
        public CalculatedWage GetWage(EmployeeWage source, DateTime date, int jobId, int depId)
        {
            var wage = (source.Wages ?? new Wage[0]).Where(w => w.StartDate <= date).OrderBy(w => w.StartDate).LastOrDefault();
            if (wage == null)
                throw new XmlRpcFaultException(4, "No wage in force on " + date.ToString("yyyy-MM-dd") + ".");
            var result = new CalculatedWage();
            foreach (var p in typeof(Wage).GetProperties())
                p.SetValue(result, p.GetValue(wage, null), null);
            result.Calculated = wage.Amount;
            if (wage.UseJobCosting)
            {
                var entry = (wage.JobWages ?? new JobCostingWage[0]).FirstOrDefault(j => j.ReferenceId == jobId)
                    ?? (wage.DepartmentWages ?? new JobCostingWage[0]).FirstOrDefault(d => d.ReferenceId == depId);
                if (entry != null)
                    result.Calculated = entry.UseBase ? entry.BaseWage : entry.OverridenWage;
            }
            return result;
        }

        public string GetSetting(string setting)
        {
            string value;
            if (!settings.TryGetValue(setting, out value))
                throw new XmlRpcFaultException(5, "Unknown setting '" + setting + "'.");
            return value;
        }

        /// <summary>
        /// One line for each in/out pair of punches in the range; Reg is the hours between them.
        /// </summary>
        public EmployeeTimecards[] GetTimecards(int[] employeeIds, DateTime startDate, DateTime endDate, bool showAbsences)
        {
            return employeeIds.Select(id =>
            {
                var range = punches.Get(id, startDate, endDate);
                var lines = Enumerable.Range(0, range.Length / 2).Select(i => new TimecardLine
                {
                    Date = range[2 * i].OriginalDate.Date,
                    StartPunch = range[2 * i],
                    StopPunch = range[2 * i + 1],
                    StartDate = range[2 * i].OriginalDate,
                    StopDate = range[2 * i + 1].OriginalDate,
                    Reg = (range[2 * i + 1].OriginalDate - range[2 * i].OriginalDate).TotalHours,
                    Differentials = new DifferentialPay[0]
                });
                return new EmployeeTimecards { EmployeeId = id, Timecards = lines.ToArray() };
            }).ToArray();
        }

        public ShiftGroup[] GetShiftGroups(int[] shiftGroupIds) { return shiftGroups.Get(shiftGroupIds); }
        public Category[] GetCategories(int[] categoryIds) { return categories.Get(categoryIds); }
        public Division[] GetDivisions(int[] divisionIds) { return divisions.Get(divisionIds); }
        public Group[] GetGroups(int[] groupIds) { return groups.Get(groupIds); }
        public Policy[] GetPolicies(int[] policyIds) { return policies.Get(policyIds); }
        public Device[] GetDevices(int[] deviceIds) { return devices.Get(deviceIds); }
        public Headquarters[] GetHeadquarters(int[] headquartersIds) { return headquarters.Get(headquartersIds); }
    }
}
