-- The MariaDB user and database of the DorsaLin MySQL engine's tests and of `BackEnd.exe score mysql`
-- (connection: Server=localhost;Port=3306;Uid=dorsalin;Pwd=dorsalin;Database=dorsalin_test).
CREATE DATABASE IF NOT EXISTS dorsalin_test DEFAULT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'dorsalin'@'localhost' IDENTIFIED BY 'dorsalin';
CREATE USER IF NOT EXISTS 'dorsalin'@'%' IDENTIFIED BY 'dorsalin';
GRANT ALL PRIVILEGES ON dorsalin_test.* TO 'dorsalin'@'localhost';
GRANT ALL PRIVILEGES ON dorsalin_test.* TO 'dorsalin'@'%';
FLUSH PRIVILEGES;
