// Stand-in for the game's server, not the real one: it listens on 127.0.0.1 as an HTTP proxy with no way out would,
// answers the game's host from its own state and refuses every other host. The client reaches it through the setting
// HTTP_PROXY=http://127.0.0.1:<port>, which HttpClient honours. Usage: GameServer [port], 5080 by default.
// Accounts come from accounts.json beside it; rounds, bets, wins and wallets live in memory while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class GameServer
{
    public const string GameHost = "game.spinhall.example";
    static readonly string[] Digits = { "zero", "one", "two", "three", "foure", "five", "six", "saven", "eight", "nine" };

    public class Account
    {
        public string id, username, password, email, mobile, token;
        public int wallet, due;
        public int[] dueBet = new int[10];
        public Dictionary<int, int[]> bets = new Dictionary<int, int[]>(); // by the round they are for
    }

    public class Round { public int number, joker, center; }

    public static List<Account> Accounts;
    public static readonly SortedDictionary<int, Round> Rounds = new SortedDictionary<int, Round>();
    /// <summary>Moves the server's round clock; the tests set it rather than wait whole rounds.</summary>
    public static TimeSpan ClockOffset;
    static readonly Random random = new Random();
    static readonly SemaphoreSlim gate = new SemaphoreSlim(1);
    static int sessions;

    public static void Main(string[] args) => Start(args.Length > 0 ? int.Parse(args[0]) : 5080).WaitForShutdown();

    public static WebApplication Start(int port)
    {
        Accounts = JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "accounts.json")),
            new JsonSerializerOptions { IncludeFields = true });
        for (int id = 1; id <= 10; id++) Draw(id);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        var app = builder.Build();
        app.Use(async (context, next) =>
        {
            await gate.WaitAsync();
            try
            {
                if (context.Request.Host.Host != GameHost) context.Response.StatusCode = StatusCodes.Status502BadGateway;
                else await next();
            }
            finally { gate.Release(); }
            Console.WriteLine($"{context.Request.Method} {context.Request.Host}{context.Request.Path} -> {context.Response.StatusCode}");
        });

        app.MapPost("/api/v1/shops/login", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            var a = Accounts.Find(x => x.username == form["username"] && x.password == form["password"]);
            if (a == null) return Answer("error", "Invalid username or password");
            a.token = Guid.NewGuid().ToString("N");
            foreach (int round in a.bets.Keys.Where(Rounds.ContainsKey).ToList()) Settle(a, round);
            int[] pending = a.bets.Values.FirstOrDefault();
            return Results.Json(new
            {
                status = "success",
                message = "Login successful",
                shop = new { a.id, a.username, a.email, a.mobile, wallet = a.wallet.ToString(), status = "1", selected_amt = "0" },
                token = a.token,
                last_user_login_session_id = Interlocked.Increment(ref sessions).ToString(),
                due = a.due.ToString(),
                pending_bet = Board(a.due != 0 ? a.dueBet : pending ?? new int[10]),
                pending_caculation = pending != null ? "true" : "false",
            });
        });

        app.MapGet("/api/v1/shops/timer", (HttpRequest request) => Authorized(request, (a, form) =>
            Answer("success", "Timer", (60 - (DateTimeOffset.UtcNow + ClockOffset).ToUnixTimeSeconds() % 60).ToString())));

        app.MapGet("/api/v1/shops/games/lastResult", (HttpRequest request) => Authorized(request, (a, form) =>
            Answer("success", "Last result", new { win_result_id = Rounds.Keys.Last().ToString() })));

        app.MapGet("/api/v1/shops/games/lastTenData", (HttpRequest request) => Authorized(request, (a, form) => Results.Json(new
        {
            status = "success",
            message = "Last ten results",
            data = string.Concat(Rounds.Values.TakeLast(10).Select(r => r.number)),
            center_image = Rounds.Values.Last().center.ToString(),
        })));

        app.MapPost("/api/v1/shops/games/bets", (HttpRequest request) => Authorized(request, (a, form) =>
        {
            int[] board = Digits.Select(d => int.TryParse(form[d], out int amount) ? amount : 0).ToArray();
            if (form["shop_id"] != a.id) return Answer("error", "Unknown shop");
            if (!int.TryParse(form["lase_win_result_id"], out int last) || Rounds.ContainsKey(last + 1))
                return Answer("error", "Betting is closed for this round");
            if (board.Sum() > a.wallet) return Answer("error", "Insufficient wallet balance");
            a.wallet -= board.Sum();
            a.bets[last + 1] = a.bets.TryGetValue(last + 1, out int[] earlier) ? board.Zip(earlier, (x, y) => x + y).ToArray() : board;
            return Answer("success", "Bet accepted");
        }));

        app.MapGet("/api/v1/shops/games/winsTest", (HttpRequest request) => Authorized(request, (a, form) =>
        {
            if (!int.TryParse(request.Query["win_result_id"], out int last)) return Answer("error", "Unknown result");
            int id = last + 1;
            var round = Draw(id);
            bool betted = a.bets.ContainsKey(id);
            int win = betted ? Settle(a, id) : 0;
            return Answer(betted ? "success" : "error", betted ? "Result declared" : "No bet in this round", new
            {
                win_result_id = id.ToString(),
                joker = round.joker.ToString(),
                number = round.number.ToString(),
                center_image = round.center.ToString(),
                wining_amount = win.ToString(),
            });
        }));

        app.MapPost("/api/v1/funds", (HttpRequest request) => Authorized(request, (a, form) =>
        {
            if (!int.TryParse(form["amount"], out int amount)) return Answer("error", "Invalid amount");
            a.wallet += amount;
            a.due = Math.Max(0, a.due - amount);
            if (a.due == 0) a.dueBet = new int[10];
            return Answer("success", "Fund added");
        }));

        app.Start();
        Console.WriteLine($"game server stand-in on 127.0.0.1:{port} for {GameHost}");
        return app;
    }

    static IResult Answer(string status, string message, object data = null) => Results.Json(new { status, message, data });

    // Every call but login needs the account's current token; the answer gets the account and the posted form.
    static async Task<IResult> Authorized(HttpRequest request, Func<Account, IFormCollection, IResult> answer)
    {
        var a = Accounts.Find(x => x.token != null && request.Headers.Authorization == "Bearer " + x.token);
        if (a == null) return Results.Json(new { status = "error", message = "Unauthenticated." }, statusCode: 401);
        return answer(a, request.HasFormContentType ? await request.ReadFormAsync() : null);
    }

    /// <summary>Draws a round once; later calls give the same result.</summary>
    public static Round Draw(int id)
    {
        if (!Rounds.TryGetValue(id, out var round))
            Rounds[id] = round = new Round { number = random.Next(10), joker = random.Next(10) == 0 ? 1 : 0, center = random.Next(4) };
        return round;
    }

    // The bet on the winning number times 9, doubled by a joker; a win stays due until the client posts it to funds.
    static int Settle(Account a, int id)
    {
        int[] bet = a.bets[id];
        a.bets.Remove(id);
        var round = Rounds[id];
        int win = bet[round.number] * 9 * (round.joker == 1 ? 2 : 1);
        if (win > 0) { a.due += win; a.dueBet = bet; }
        return win;
    }

    static Dictionary<string, string> Board(int[] amounts) => Digits.Zip(amounts, (d, x) => (d, x.ToString())).ToDictionary(p => p.d, p => p.Item2);
}
