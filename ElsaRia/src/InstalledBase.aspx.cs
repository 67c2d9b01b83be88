/*
 * Draws four pie charts on a page: customers by B1Version prefix, customers by country, B1
 * settings rows by user count, and databases by data file size. Page_Load calls the four loaders
 * in turn. Each loader opens its own context from ReportingDBHelper, runs its counting queries,
 * then clears the named series on its chart and adds one DataPoint per bucket or group. The
 * loaders share no state besides the chart controls, so their order does not matter. Query
 * exceptions are swallowed, so a failing query leaves that chart without fresh points instead of
 * breaking the page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.DataVisualization.Charting;
using System.Security;

using WelriVel;
using System.Web.UI.WebControls.WebParts;

namespace ElsaRia
{
    public partial class InstalledBase : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included, since nothing checks IsPostBack, so every
        /// page load reissues all the queries below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadCustomerByB1Version();
            LoadCustomerByLocation();
            LoadCustomerByUserCount();
            LoadCustomerByDBSize();
        }

        private void LoadCustomerByB1Version()
        {
            #region Init variable
            // Each counter stays 0 unless its query succeeds, and a zero count suppresses its
            // slice in the Show data region.
            int ver_882 = 0;
            int ver_881 = 0;
            int ver_900 = 0;
            int ver_901_902 = 0;
            int ver_910 = 0;
            int ver_920 = 0;
            int ver_930 = 0;
            int ver_1000 = 0;

            int ver_8001 = 0;
            int ver_8002 = 0;
            int ver_860 = 0;
            int ver_880 = 0;

            int ver_others = 0;
            #endregion

            #region Get data
            // The catch covers only the querying. If one query throws, counts assigned before it
            // keep their values, the rest and ver_others stay 0, and the Show data region still
            // runs with that partial data.
            try
            {
                using (RSPSrvEntities context = ReportingDBHelper.CreateReportingDBContext())
                {
                    // Each bucket is a separate COUNT round trip keyed on the leading digits of
                    // B1Version; each variable is named after the prefix it counts.
                    ver_8001 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("8001")).Select(customer => new { customer.ID }).Count();
                    ver_8002 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("8002")).Select(customer => new { customer.ID }).Count();
                    ver_860 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("860")).Select(customer => new { customer.ID }).Count();

                    ver_880 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("880")).Select(customer => new { customer.ID }).Count();
                    ver_881 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("881")).Select(customer => new { customer.ID }).Count();
                    ver_882 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("882")).Select(customer => new { customer.ID }).Count();
                    ver_900 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("900")).Select(customer => new { customer.ID }).Count();

                    // Prefixes 901 and 902 are merged by one OR condition into a single count,
                    // shown under one label.
                    ver_901_902 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("901") || customer.B1Version.StartsWith("902")).Select(customer => new { customer.ID }).Count();
                    ver_910 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("910")).Select(customer => new { customer.ID }).Count();
                    ver_920 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("920")).Select(customer => new { customer.ID }).Count();
                    ver_930 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("930")).Select(customer => new { customer.ID }).Count();

                    // After this last prefix, Others is the total row count minus all twelve
                    // bucket counts. Rows matching no prefix land there, including rows with a
                    // null B1Version, because StartsWith on null is not true in SQL. Example: 100
                    // rows with buckets summing to 90 give Others = 10.
                    ver_1000 = context.S_CustomerMasterData.Where(customer => customer.B1Version.StartsWith("1000")).Select(customer => new { customer.ID }).Count();

                    // Calculate Others
                    ver_others = context.S_CustomerMasterData.Select(customer => new { customer.ID }).Count()
                                        - ver_860 - ver_880 - ver_881 - ver_882 - ver_900 - ver_8001 - ver_8002
                                        - ver_901_902 - ver_910 - ver_920 - ver_930 - ver_1000;
                }
            }
            catch { }
            #endregion

            #region Show data
            // FindByName returns null when the chart markup has no series with that name, and then
            // nothing is drawn. Clearing first ensures the pie holds only this request's counts.
            Series ver_pie_series = chart_customerByVersion.Series.FindByName("customer_by_version_pie");
            if (ver_pie_series != null)
            {
                ver_pie_series.Points.Clear();
                // Zero-count buckets are skipped, so the pie has no empty slices. The label
                // carries the count in brackets; for example, 12 matching rows give "B1 2007 A
                // SP00 [12]".
                if (ver_8001 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_8001 };
                    temp.Label = "B1 2007 A SP00 " + "[" + ver_8001 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_8002 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_8002 };
                    temp.Label = "B1 2007 A SP01 " + "[" + ver_8002 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_860 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_860 };
                    temp.Label = "2007 B SP00 " + "[" + ver_860 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_880!= 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_880 };
                    temp.Label = "B1 8.8 " + "[" + ver_880 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_881 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_881 };
                    temp.Label = "B1 8.81 " + "[" + ver_881 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_882 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_882 };
                    temp.Label = "B1 8.82 " + "[" + ver_882 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_900 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_900 };
                    temp.Label = "B1 9.0 " + "[" + ver_900 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_901_902 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_901_902 };
                    temp.Label = "B1 9.01 " + "[" + ver_901_902 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_910 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_910 };
                    temp.Label = "B1 9.1 " + "[" + ver_910 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_920 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_920 };
                    temp.Label = "B1 9.2 " + "[" + ver_920 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_930 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_930 };
                    temp.Label = "B1 9.3 " + "[" + ver_930 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                if (ver_1000 != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_1000 };
                    temp.Label = "B1 10.0 " + "[" + ver_1000 + "]";
                    ver_pie_series.Points.Add(temp);
                }

                // Others is added last, so it is always the final slice when present.
                if (ver_others != 0)
                {
                    DataPoint temp = new DataPoint();
                    temp.YValues = new double[] { ver_others };
                    temp.Label = "Others " + "[" + ver_others  + "]";
                    ver_pie_series.Points.Add(temp);
                }
            }
            #endregion
        }

        private void LoadCustomerByLocation()
        {
            try
            {
                using (RSPSrvEntities context = ReportingDBHelper.CreateReportingDBContext())
                {
                    // The inner join drops customers whose CountryID matches no D_Country row.
                    // Grouping by CountryName merges countries that share a name, and the
                    // descending sort puts the largest country first. The query is deferred and
                    // runs in the foreach below, inside the using block where the context is still
                    // open.
                    var countryResult = from country in context.D_Country
                                          join customer in context.S_CustomerMasterData on country.ID equals customer.CountryID
                                          group new { country, customer } by country.CountryName into temp
                                          select new { temp.Key, temp, count = temp.Count() } into temp2
                                          orderby temp2.count descending
                                          select new { temp2.Key, temp2.count };

                    // The series lookup sits inside the try, so chart errors here are swallowed
                    // too. Every group comes from at least one joined row, so no slice has a zero
                    // count.
                    Series countryPieSeries = chart_customerByLocation.Series.FindByName("customer_by_location_pie");
                    if (countryPieSeries != null)
                    {
                        countryPieSeries.Points.Clear();
                        foreach (var item in countryResult)
                        {
                            DataPoint temp = new DataPoint();
                            temp.YValues = new double[] { item.count };
                            temp.Label = item.Key + " " + "[" + item.count.ToString() + "]";
                            countryPieSeries.Points.Add(temp);
                        }
                    }
                }
            }
            catch
            {
                // ignore exception when load data, user can not see the chart
            }
        }

        private void LoadCustomerByUserCount()
        {
            try
            {
                using (RSPSrvEntities context = ReportingDBHelper.CreateReportingDBContext())
                {
                    // ExecuteStoreQuery binds {0} and {1} as store parameters rather than
                    // formatting them into the text. Each bucket is the half-open range (low,
                    // high]. The LEFT JOIN removes no S_B1BizSettings rows, so settings rows are
                    // what gets counted. A NumberOfUsers value that CONVERT cannot turn into an
                    // int raises a database error, which the catch absorbs.
                    string sql = "SELECT COUNT(*) FROM S_B1BizSettings\r\n" +
                    "LEFT JOIN S_DatabaseMasterData\r\n" +
                    "ON S_B1BizSettings.DatabaseID = S_DatabaseMasterData.ID\r\n" +
                    "WHERE CONVERT(int, S_B1BizSettings.NumberOfUsers) > {0} AND CONVERT(int, S_B1BizSettings.NumberOfUsers) <= {1}";

                    //==========       1~5     5~10  10~50   50~100  >100
                    int[] countArray = { 0, 5, 10, 50, 100, 10000 };
                    int countLen = countArray.Length;
                    // Six bounds give five buckets. For example, idx 0 counts values above 0 and
                    // up to 5 (1 to 5), and idx 4 counts 101 to 10000. Values of 0 or less, or
                    // above 10000, fall in no bucket.
                    int[] resultArray = new int[countLen - 1];
                    for(int idx = 0; idx < countLen - 1; ++idx)
                    {
                        // The COUNT query returns one row, and First takes it.
                        resultArray[idx] = context.ExecuteStoreQuery<int>(sql, countArray[idx], countArray[idx+1]).First();
                    }

                    // Clearing happens only after all five queries succeed. If any query throws,
                    // control skips to the catch and this series is left untouched.
                    Series user_count_pie = chart_customerByUserCount.Series.FindByName("User Count");
                    if (user_count_pie != null)
                    {
                        user_count_pie.Points.Clear();

                        // labelArray must hold exactly countLen - 1 entries, one per bucket. The
                        // text goes to AxisLabel without the count, and zero-count buckets are
                        // still added, unlike the version chart.
                        string[] labelArray = { "1 - 5", "5 - 10", "10 - 50", "50 - 100", ">100" };
                        for (int idx = 0; idx < countLen - 1; ++idx)
                        {
                            DataPoint temp = new DataPoint();
                            temp.YValues = new double[] { resultArray[idx] };
                            temp.AxisLabel = labelArray[idx];
                            user_count_pie.Points.Add(temp);
                        }
                    }
                }
            }
            catch
            {
                // ignore exception when load data, user can not see the chart
            }

        }

        private void LoadCustomerByDBSize()
        {
            try
            {
                using (RSPSrvEntities context = ReportingDBHelper.CreateReportingDBContext())
                {
                    // The query keeps non-COMMON rows whose datafilesize is non-empty, contains
                    // "mb", has no comma, and is numeric once " mb" is removed. It then divides
                    // the megabyte figure by 1024 before comparing it with the bounds. Example:
                    // "2048 mb" gives 2048/1024 = 2, which lands in the (1, 10] bucket.
                    string sql = @"select *  from dbo.s_databasemasterdata 
where type <> 'COMMON' and datafilesize != '' and charindex('mb',datafilesize) != 0
and charindex(',',datafilesize) = 0 and isnumeric(replace(datafilesize,' mb',''))=1
and cast(replace(datafilesize,' mb','') as decimal(17,2))/1024>{0} and cast(replace(datafilesize,' mb','') as decimal(17,2))/1024<={1}";

                    // Bounds are read in pairs as (low, high]. A size of exactly 0 falls below the
                    // first bucket, and the last bucket reaches up to 1000000000.
                    int[] dbSizeArray = { 0, 1, 10, 50, 100, 1000000000 };
                    int arrayLen = dbSizeArray.Length;
                    int[] resultArray = new int[arrayLen - 1];
                    for (int idx = 0; idx < arrayLen - 1; ++idx)
                    {
                        // Unlike the user-count query, String.Format inlines the bounds into the
                        // SQL text. Every matching row comes back as an object and is counted on
                        // the client, so each bucket transfers all of its rows.
                        resultArray[idx] = context.ExecuteStoreQuery<object>(String.Format(sql, dbSizeArray[idx], dbSizeArray[idx + 1])).Count();
                    }

                    Series dbsize_pie = chart_customerByDbSize.Series.FindByName("Database Count");
                    if (dbsize_pie != null)
                    {
                        dbsize_pie.Points.Clear();

                        // These five labels must stay in step with the six bounds above. As in the
                        // user-count chart, they go to AxisLabel and zero buckets still get a
                        // point.
                        string[] labelArray = { "0 - 1", "1 - 10", "10 - 50", "50 - 100", ">100" };
                        for (int idx = 0; idx < arrayLen - 1; ++idx)
                        {
                            DataPoint temp = new DataPoint();
                            temp.YValues = new double[] { resultArray[idx] };
                            temp.AxisLabel = labelArray[idx];
                            dbsize_pie.Points.Add(temp);
                        }
                    }
                }
            }
            catch
            {
                // ignore exception when load data, user can not see the chart
            }

        }
    }
}
